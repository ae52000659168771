/*
 * BaseChannel describes a channel section whose four dimensions live in the inherited dimensions
 * dictionary; the properties read them through TryGetDim with a zero fallback and write them back
 * under their own names. The Get methods report the same values as nullables, and the flange
 * thickness queries can add the RadiusUp or RadiusDown dimension. GetContours first checks
 * HasValidDimensions, then centres the section on the origin and chains eight straight segments
 * into one closed outline, returned as a single-path list.
 */
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    [JsonConverter(typeof(Cam3DItemJsonConverter<BaseChannel>))]
    public partial class BaseChannel : Profile
    {
        #region properties

        public override ProfileCategory? Category { get { return ProfileCategory.ChannelS; } }

        public double Height
        {
            get { return TryGetDim($"{nameof(Height)}", 0d); }
            // Because the getter falls back to 0, assigning 0 when the key is absent returns early
            // and adds no entry.
            set { if (value == Height) return; if (dimensions.ContainsKey($"{nameof(Height)}") == false) dimensions.Add($"{nameof(Height)}", value); else dimensions[$"{nameof(Height)}"] = value; }
        }

        public double Width
        {
            get { return TryGetDim($"{nameof(Width)}", 0d); }
            set { if (value == Width) return; if (dimensions.ContainsKey($"{nameof(Width)}") == false) dimensions.Add($"{nameof(Width)}", value); else dimensions[$"{nameof(Width)}"] = value; }
        }
        public double WebThickness
        {
            get { return TryGetDim($"{nameof(WebThickness)}", 0d); }
            set { if (value == WebThickness) return; if (dimensions.ContainsKey($"{nameof(WebThickness)}") == false) dimensions.Add($"{nameof(WebThickness)}", value); else dimensions[$"{nameof(WebThickness)}"] = value; }
        }

        public double FlangeThickness
        {
            get { return TryGetDim($"{nameof(FlangeThickness)}", 0d); }
            set { if (value == FlangeThickness) return; if (dimensions.ContainsKey($"{nameof(FlangeThickness)}") == false) dimensions.Add($"{nameof(FlangeThickness)}", value); else dimensions[$"{nameof(FlangeThickness)}"] = value; }
        }

        #endregion properties

        #region constructors

        public BaseChannel() : this(string.Empty)
        {
        }

        public BaseChannel(BaseChannel clone) : base(clone)
        {

        }

        #endregion constructors

        #region methods

        public override object Clone()
        {
            // Copying is delegated to the copy constructor, which passes the instance to the base
            // copy constructor.
            return new BaseChannel(this);
        }

        public override bool HasValidDimensions()
        {
            // Every dimension must be positive, and each thickness must be smaller than both the
            // height and the width. The flange thickness must also be smaller than half the height.
            return (Height > 0 && Width > 0 && WebThickness > 0 && FlangeThickness > 0 && WebThickness < Height && 2 * FlangeThickness < Height && WebThickness < Width && FlangeThickness < Width);
        }

        public override double? GetHeight()
        {
            // Unlike the Height property, which supplies 0 as a fallback, this calls TryGetDim
            // without a fallback and returns its nullable result.
            return TryGetDim($"{nameof(Height)}");
        }

        public override double? GetWidth()
        {
            return TryGetDim($"{nameof(Width)}");
        }

        /// <summary>
        /// Both flanges span the full Width, so the top and bottom flange widths are the same
        /// dimension.
        /// </summary>
        public override double? GetTopFlangeWidth()
        {
            return TryGetDim($"{nameof(Width)}");
        }

        public override double? GetBottomFlangeWidth()
        {
            return TryGetDim($"{nameof(Width)}");
        }

        public override double? GetTopFlangeThickness(bool includeRadius = false)
        {
            double? result = TryGetDim($"{nameof(FlangeThickness)}");
            // The radius is added only when both the flange thickness and the radius are found;
            // otherwise the bare thickness is returned.
            if ((includeRadius == true) && result.HasValue == true)
            {
                double? radius = TryGetDim($"{nameof(RadiusUp)}");
                if (radius.HasValue == true)
                    return result + radius;
            }

            return result;
        }

        public override double? GetBottomFlangeThickness(bool includeRadius = false)
        {
            double? result = TryGetDim($"{nameof(FlangeThickness)}");
            if ((includeRadius == true) && result.HasValue == true)
            {
                double? radius = TryGetDim($"{nameof(RadiusDown)}");
                if (radius.HasValue == true)
                    return result + radius;
            }

            return result;
        }

        public override double? GetMinFlangeThickness(bool includeRadius = false)
        {
            // Both flanges share FlangeThickness, so the top value without radius serves as both
            // minimum and maximum.
            return GetTopFlangeThickness();
        }

        public override double? GetMaxFlangeThickness(bool includeRadius = false)
        {
            return GetTopFlangeThickness();
        }

        public override List<Path> GetContours(bool useRealProfile, double precision = 0.000001)
        {
            // The check runs before any geometry is built, so no partial contour is ever produced.
            if (HasValidDimensions() == false)
                throw new InvalidProfileDimensionException();

            List<ITrimmedCurve> curves = new List<ITrimmedCurve>();

            // Halving centres the section; for Height 100, Width 50, WebThickness 6 and
            // FlangeThickness 8.5, h is 50, hw is 25, the inner web face lies at 19 and the inner
            // flange faces at -41.5 and 41.5.
            double h = MathHelper.Round(Height / 2.0, precision);
            double hw = MathHelper.Round(Width / 2.0, precision);
            double webT = MathHelper.Round(WebThickness, precision);
            // HasValidDimensions has already required a positive flange thickness, so the zero
            // default is not reached here.
            double flange = MathHelper.Round(GetMaxFlangeThickness().GetValueOrDefault(), precision);
            
            // The outline starts at the lower flange tip at -hw, follows the inner faces of the
            // flanges and web, crosses the top at h, and returns along the back of the web at +hw;
            // each segment ends where the next begins, and the last ends at the first start point.
            curves.Add(new Segment(0, -h, -hw, 0, -h + flange, -hw));
            curves.Add(new Segment(0, -h + flange, -hw, 0, -h + flange, hw - webT));
            curves.Add(new Segment(0, -h + flange, hw - webT, 0, h - flange, hw - webT));
            curves.Add(new Segment(0, h - flange, hw - webT, 0, h - flange, -hw));
            curves.Add(new Segment(0, h - flange, -hw, 0, h, -hw));
            curves.Add(new Segment(0, h, -hw, 0, h, hw));
            curves.Add(new Segment(0, h, hw, 0, -h, hw));
            curves.Add(new Segment(0, -h, hw, 0, -h, -hw));

            Path path = new Path(curves);
            path.RemoveNullElements(precision);

            return new List<Path>() { path };
        }

        #endregion methods
    }
}
