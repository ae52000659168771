/*
 * Describes a T-section profile whose dimensions live in the inherited dimensions dictionary under
 * Defines keys. The typed properties read a missing key as 0, while the Get* overrides return null
 * for it. With only a top flange, bottom-flange queries return null and the flange min/max helpers
 * reduce to the top flange. GetContours turns the four dimensions into one closed outline centred
 * on the origin.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    [JsonConverter(typeof(Cam3DItemJsonConverter<BaseT>))]
    public partial class BaseT : Profile
    {
        public override ProfileCategory? Category => ProfileCategory.TBeam;

        /// <summary>
        /// Each dimension setter writes only when the value differs from the current reading;
        /// because a missing key reads as 0, assigning 0 to an unset dimension adds no key, and
        /// Get* still returns null for it.
        /// </summary>
        public double Height
        {
            get => TryGetDim(Defines.CAD_HEIGHT_STR, defaultValue: 0d);
            set
            {
                if (Height != value)
                {
                    if (dimensions.ContainsKey(Defines.CAD_HEIGHT_STR))
                        dimensions[Defines.CAD_HEIGHT_STR] = value;
                    else
                        dimensions.Add(Defines.CAD_HEIGHT_STR, value);
                }
            }
        }

        public double Width
        {
            get => TryGetDim(Defines.CAD_WIDTH_STR, defaultValue: 0d);
            set
            {
                if (Width != value)
                {
                    if (dimensions.ContainsKey(Defines.CAD_WIDTH_STR))
                        dimensions[Defines.CAD_WIDTH_STR] = value;
                    else
                        dimensions.Add(Defines.CAD_WIDTH_STR, value);
                }
            }
        }

        public double WebThickness
        {
            get => TryGetDim(Defines.CAD_WEB_THICKNESS_STR, defaultValue: 0d);
            set
            {
                if (WebThickness != value)
                {
                    if (dimensions.ContainsKey(Defines.CAD_WEB_THICKNESS_STR))
                        dimensions[Defines.CAD_WEB_THICKNESS_STR] = value;
                    else
                        dimensions.Add(Defines.CAD_WEB_THICKNESS_STR, value);
                }
            }
        }

        public double FlangeThickness
        {
            get => TryGetDim(Defines.CAD_FLANGE_THICKNESS_STR, defaultValue: 0d);
            set
            {
                if (FlangeThickness != value)
                {
                    if (dimensions.ContainsKey(Defines.CAD_FLANGE_THICKNESS_STR))
                        dimensions[Defines.CAD_FLANGE_THICKNESS_STR] = value;
                    else
                        dimensions.Add(Defines.CAD_FLANGE_THICKNESS_STR, value);
                }
            }
        }

        public BaseT()
            : this(string.Empty)
        { }

        public BaseT(BaseT clone) : base(clone)
        { }

        public override object Clone() => new BaseT(this);

        public override double? GetHeight() => TryGetDim(Defines.CAD_HEIGHT_STR);
        public override double? GetWidth() => TryGetDim(Defines.CAD_WIDTH_STR);
        public override double? GetTopFlangeWidth() => TryGetDim(Defines.CAD_TOP_FLANGE_WIDTH_STR);
        /// <summary>
        /// A T has no bottom flange, so this always returns null.
        /// </summary>
        public override double? GetBottomFlangeWidth() => null;

        /// <summary>
        /// The web radius is added only with includeRadius and when both values exist; thickness 8
        /// and radius 12 give 20, and a missing radius returns the bare thickness.
        /// </summary>
        public override double? GetWebThickness(bool includeRadius = false)
        {
            double? webThicknessStr = TryGetDim(Defines.CAD_WEB_THICKNESS_STR);
            if (!includeRadius) return webThicknessStr;
            if (!webThicknessStr.HasValue) return webThicknessStr;
            double? webThicknessRad = TryGetDim(Defines.CAD_WEB_RADIUS_STR);
            if (webThicknessRad == null) return webThicknessStr;
            return webThicknessStr.GetValueOrDefault() + webThicknessRad.GetValueOrDefault();
        }

        public override double? GetBottomFlangeThickness(bool includeRadius = false) => null;

        /// <summary>
        /// The bottom value is null here, so ?? substitutes the top thickness and the result equals
        /// the top flange thickness, or 0 if that is unset.
        /// </summary>
        public override double? GetMinFlangeThickness(bool includeRadius = false)
        {
            return Math.Min(GetTopFlangeThickness(includeRadius).GetValueOrDefault(), GetBottomFlangeThickness(includeRadius) ?? GetTopFlangeThickness(includeRadius).GetValueOrDefault());
        }

        /// <summary>
        /// Here the null bottom becomes 0 instead, giving the top thickness whenever it is not
        /// negative.
        /// </summary>
        public override double? GetMaxFlangeThickness(bool includeRadius = false)
        {
            return Math.Max(GetTopFlangeThickness(includeRadius).GetValueOrDefault(), GetBottomFlangeThickness(includeRadius).GetValueOrDefault());
        }

        /// <summary>
        /// Throws InvalidProfileDimensionException when HasValidDimensions fails; otherwise draws
        /// in the x = 0 plane, the second coordinate along Height and the third along Width.
        /// </summary>
        public override List<Path> GetContours(bool useRealProfile, double precision = 1E-06)
        {
            if (!HasValidDimensions()) throw new InvalidProfileDimensionException();
            List<ITrimmedCurve> segments = new List<ITrimmedCurve>();

            // Height, Width and web thickness are halved so the outline is symmetric about the
            // origin, while the flange thickness stays whole because it is measured down from the
            // top edge; 100, 80, 6 and 10 give 50, 40, 3 and 10.
            double height = MathHelper.Round(Height / 2.0, precision);
            double width = MathHelper.Round(Width / 2.0, precision);
            double webThickness = MathHelper.Round(WebThickness / 2.0, precision);
            double topFlangeThickness = MathHelper.Round(FlangeThickness, precision);

            // The segments run end to end: down the +width flange edge, in under the flange, down
            // the web face, across the bottom, up the other web face, out under the flange, up the
            // -width edge and back across the top; with the numbers above the flange underside
            // sits at 40 and the loop closes at (50, 40).
            segments.Add(new Segment(0, height, width, 0, height - topFlangeThickness, width));
            segments.Add(new Segment(0, height - topFlangeThickness, width, 0, height - topFlangeThickness, webThickness));
            segments.Add(new Segment(0, height - topFlangeThickness, webThickness, 0, -height, webThickness));
            segments.Add(new Segment(0, -height, webThickness, 0, -height, -webThickness));
            segments.Add(new Segment(0, -height, -webThickness, 0, height - topFlangeThickness, -webThickness));
            segments.Add(new Segment(0, height - topFlangeThickness, -webThickness, 0, height - topFlangeThickness, -width));
            segments.Add(new Segment(0, height - topFlangeThickness, -width, 0, height, -width));
            segments.Add(new Segment(0, height, -width, 0, height, width));

            // The loop is cleaned with the same precision used for rounding; zero-length pieces
            // appear, for example, when WebThickness equals Width.
            Path path1 = new Path(segments);
            path1.RemoveNullElements(precision);
            return new List<Path>() { path1 };
        }
    }
}
