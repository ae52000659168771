namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    public partial class BaseT
    {
        public BaseT(string name) : base(name)
        {
        }

        /// <summary>
        /// A T section is valid when height, width, web and flange thickness are set, the web is
        /// narrower than the flange and the flange thinner than the height.
        /// </summary>
        public override bool HasValidDimensions()
        {
            return Height > 0 && Width > 0 && WebThickness > 0 && FlangeThickness > 0
                && WebThickness < Width && FlangeThickness < Height;
        }

        /// <summary>
        /// The flange of a T is its top flange.
        /// </summary>
        public override double? GetTopFlangeThickness(bool includeRadius = false)
        {
            double? flangeThickness = TryGetDim(Defines.CAD_FLANGE_THICKNESS_STR);
            if (!includeRadius) return flangeThickness;
            if (!flangeThickness.HasValue) return flangeThickness;
            double? webRadius = TryGetDim(Defines.CAD_WEB_RADIUS_STR);
            if (webRadius == null) return flangeThickness;
            return flangeThickness.GetValueOrDefault() + webRadius.GetValueOrDefault();
        }
    }
}
