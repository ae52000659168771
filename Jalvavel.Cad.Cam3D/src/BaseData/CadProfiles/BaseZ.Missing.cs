namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    // Members of BaseZ's other piece, which did not come with the commit: written from its own members (the web and
    // flange dimensions it stores, GetTopFlangeThickness) and its sibling BentZ.
    public partial class BaseZ
    {
        public BaseZ(string name) : base(name)
        {
        }

        /// <summary>
        /// Every dimension must be positive, and each thickness smaller than both the height and the flange width.
        /// </summary>
        public override bool HasValidDimensions()
        {
            return (Height > 0.0) &&
                (FlangeWidth > 0.0) &&
                (WebThickness > 0.0) &&
                (FlangeThickness > 0.0) &&
                (WebThickness < Height) &&
                (FlangeThickness < Height) &&
                (WebThickness < FlangeWidth) &&
                (FlangeThickness < FlangeWidth);
        }

        /// <summary>
        /// The web thickness; with includeRadius, the fillet radius between web and flange is added when both are stored.
        /// </summary>
        public override double? GetWebThickness(bool includeRadius = false)
        {
            double? webThickness = TryGetDim(CAD_PROPERTIES.WEB_THICKNESS);
            if (!includeRadius || webThickness == null)
                return webThickness;
            double? flangeRadius = TryGetDim(CAD_PROPERTIES.FLANGE_RADIUS);
            return flangeRadius == null ? webThickness : webThickness + flangeRadius;
        }

        /// <summary>
        /// Both flanges of a Z share one thickness: the bottom one reads as the top one does.
        /// </summary>
        public override double? GetBottomFlangeThickness(bool includeRadius = false)
        {
            return GetTopFlangeThickness(includeRadius);
        }
    }
}
