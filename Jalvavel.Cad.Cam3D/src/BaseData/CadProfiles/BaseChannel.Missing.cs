namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    // Members of BaseChannel's other piece, which did not come with the commit: written from its callers
    // (GetTopFlangeThickness, GetBottomFlangeThickness, GetContours) and its sibling sections (BaseI, BaseT).
    public partial class BaseChannel
    {
        public BaseChannel(string name) : base(name)
        {
        }

        public double RadiusUp
        {
            get { return TryGetDim($"{nameof(RadiusUp)}", 0d); }
            set { if (value == RadiusUp) return; if (dimensions.ContainsKey($"{nameof(RadiusUp)}") == false) dimensions.Add($"{nameof(RadiusUp)}", value); else dimensions[$"{nameof(RadiusUp)}"] = value; }
        }

        public double RadiusDown
        {
            get { return TryGetDim($"{nameof(RadiusDown)}", 0d); }
            set { if (value == RadiusDown) return; if (dimensions.ContainsKey($"{nameof(RadiusDown)}") == false) dimensions.Add($"{nameof(RadiusDown)}", value); else dimensions[$"{nameof(RadiusDown)}"] = value; }
        }

        /// <summary>
        /// The web thickness; with includeRadius, the top fillet radius is added when both are stored (as BaseI does).
        /// </summary>
        public override double? GetWebThickness(bool includeRadius = false)
        {
            double? result = TryGetDim($"{nameof(WebThickness)}");
            if ((includeRadius == true) && result.HasValue == true)
            {
                double? radius = TryGetDim($"{nameof(RadiusUp)}");
                if (radius.HasValue == true)
                    return result + radius;
            }

            return result;
        }
    }
}
