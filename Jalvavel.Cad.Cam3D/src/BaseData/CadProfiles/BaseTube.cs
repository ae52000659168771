/*
 * Describes a rectangular tube profile whose dimensions live in the inherited dimensions
 * dictionary under Defines keys. Height, Width and Thickness read a missing key as 0, whereas the
 * Get* overrides return null for it. The web and flange queries read their own keys rather than
 * the Thickness key, so setting Thickness alone leaves GetWebThickness and the flange getters
 * unchanged.
 */
using System;
using System.Text.Json.Serialization;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    [JsonConverter(typeof(Cam3DItemJsonConverter<BaseTube>))]
    public partial class BaseTube : Profile
    {
        public override ProfileCategory? Category => ProfileCategory.RectangularTube;

        /// <summary>
        /// Writes only on a changed value; since an absent key reads as 0, assigning 0 to an unset
        /// dimension adds no key.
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

        public double Thickness
        {
            get => TryGetDim(Defines.CAD_THICKNESS_STR, defaultValue: 0d);
            set
            {
                if (Thickness != value)
                {
                    if (dimensions.ContainsKey(Defines.CAD_THICKNESS_STR))
                        dimensions[Defines.CAD_THICKNESS_STR] = value;
                    else
                        dimensions.Add(Defines.CAD_THICKNESS_STR, value);
                }
            }
        }

        public BaseTube()
            : this(string.Empty)
        { }

        public BaseTube(BaseTube clone) : base(clone)
        { }

        public override object Clone() => new BaseTube(this);

        /// <summary>
        /// Unlike the properties, these return null for an absent key.
        /// </summary>
        public override double? GetHeight() => TryGetDim(Defines.CAD_HEIGHT_STR);
        public override double? GetWidth() => TryGetDim(Defines.CAD_WIDTH_STR);
        public override double? GetTopFlangeWidth() => TryGetDim(Defines.CAD_TOP_FLANGE_WIDTH_STR);
        public override double? GetBottomFlangeWidth() => TryGetDim(Defines.CAD_BOTTOM_FLANGE_WIDTH_STR);

        /// <summary>
        /// The web radius is added only when includeRadius is set and both values exist; a missing
        /// radius returns the bare thickness.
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

        /// <summary>
        /// Same pattern for the bottom flange: thickness 10 with radius 5 gives 15 when
        /// includeRadius is set, and 10 without it.
        /// </summary>
        public override double? GetBottomFlangeThickness(bool includeRadius = false)
        {
            double? bottomFlangeThickness = TryGetDim(Defines.CAD_BOTTOM_FLANGE_THICKNESS_STR);
            if (!includeRadius) return bottomFlangeThickness;
            if (!bottomFlangeThickness.HasValue) return bottomFlangeThickness;
            double? bottomFlangeRad = TryGetDim(Defines.CAD_BOTTOM_FLANGE_RADIUS_STR);
            if (bottomFlangeRad == null) return bottomFlangeThickness;
            return bottomFlangeThickness.GetValueOrDefault() + bottomFlangeRad.GetValueOrDefault();
        }

        /// <summary>
        /// Missing values count as 0 in both helpers, so with a top thickness of 10 and no bottom
        /// thickness the minimum is 0 and the maximum is 10.
        /// </summary>
        public override double? GetMinFlangeThickness(bool includeRadius = false)
        {
            return Math.Min(GetTopFlangeThickness(includeRadius).GetValueOrDefault(), GetBottomFlangeThickness(includeRadius).GetValueOrDefault());
        }

        public override double? GetMaxFlangeThickness(bool includeRadius = false)
        {
            return Math.Max(GetTopFlangeThickness(includeRadius).GetValueOrDefault(), GetBottomFlangeThickness(includeRadius).GetValueOrDefault());
        }
    }
}
