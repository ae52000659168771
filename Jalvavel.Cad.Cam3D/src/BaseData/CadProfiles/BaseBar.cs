/*
 * Models a square bar whose side length is kept under the T dimension key and exposed as Height,
 * and draws it as a closed square outline. Validity depends only on that side being positive, and
 * GetContours throws before building geometry when it is not. The other section queries read their
 * own keys directly, so they are unaffected by Height and ignore includeRadius.
 */
using Jalvavel.Cad.Cam3D.BaseData.CadProfiles;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    [JsonConverter(typeof(Cam3DItemJsonConverter<BaseBar>))]
    public class BaseBar : Profile
    {
        #region Constructors

        public BaseBar() : this(string.Empty)
        {
        }

        public BaseBar(string name) : base(name)
        {
            // If Height already reads 0, the setter's equality check returns before any key is
            // written.
            Height = 0;
        }

        public BaseBar(BaseBar clone) : base(clone)
        {
        }

        #endregion Constructors

        #region Properties

        public override ProfileCategory? Category => ProfileCategory.GarlavelBar;
        public double Height
        {
            get
            {
                return TryGetDim(ProfileDimensions.T, 0);
            }
            // Like the angle properties, an equal value is ignored; otherwise the T entry is
            // overwritten or added.
            set
            {
                if (value == Height)
                    return;

                if (dimensions.ContainsKey(ProfileDimensions.T))
                    dimensions[ProfileDimensions.T] = value;
                else
                    dimensions.Add(ProfileDimensions.T, value);
            }
        }

        #endregion Properties

        #region Public methods

        public override object Clone()
        {
            return new BaseBar(this);
        }

        /// <summary>
        /// Zero, negative and NaN sides all fail, since NaN &gt; 0 is false.
        /// </summary>
        public override bool HasValidDimensions()
        {
            return Height > 0;
        }

        /// <summary>
        /// Reads Bs rather than the T key behind Height, so setting Height leaves this result
        /// unchanged.
        /// </summary>
        public override double? GetHeight()
        {
            return TryGetDim(ProfileDimensions.Bs);
        }

        public override double? GetWidth()
        {
            return TryGetDim(ProfileDimensions.B_Total_Top);
        }

        public override double? GetTopFlangeWidth()
        {
            return TryGetDim(ProfileDimensions.B_Top);
        }

        public override double? GetBottomFlangeWidth()
        {
            return TryGetDim(ProfileDimensions.B_Bottom);
        }

        public override double? GetWebThickness(bool includeRadius = false)
        {
            return TryGetDim(ProfileDimensions.T_Web);
        }

        public override double? GetTopFlangeThickness(bool includeRadius = false)
        {
            return TryGetDim(ProfileDimensions.T_Top);
        }

        public override double? GetBottomFlangeThickness(bool includeRadius = false)
        {
            return TryGetDim(ProfileDimensions.T_Bottom);
        }

        /// <summary>
        /// Missing thicknesses become 0 through GetValueOrDefault, so this never returns null. A
        /// top of 12 with no bottom gives min 0 and max 12.
        /// </summary>
        public override double? GetMinFlangeThickness(bool includeRadius = false)
        {
            return Math.Min(GetTopFlangeThickness(includeRadius).GetValueOrDefault(),
                            GetBottomFlangeThickness(includeRadius).GetValueOrDefault());
        }

        public override double? GetMaxFlangeThickness(bool includeRadius = false)
        {
            return Math.Max(GetTopFlangeThickness(includeRadius).GetValueOrDefault(),
                            GetBottomFlangeThickness(includeRadius).GetValueOrDefault());
        }

        public override List<Path> GetContours(bool useRealProfile, double precision = 1e-6)
        {
            if (!HasValidDimensions())
                throw new InvalidProfileDimensionException();

            var curves = new List<ITrimmedCurve>();

            // With Height 40, halfH is 20 and the four edges run through (y,z) corners (-20,-20),
            // (20,-20), (20,20) and (-20,20). The square is centred on the origin in the x = 0
            // plane.
            var halfH = MathHelper.Round(Height / 2.0, precision);

            curves.Add(new Segment(0, -halfH, -halfH, 0, halfH, -halfH));
            curves.Add(new Segment(0, halfH, -halfH, 0, halfH, halfH));
            curves.Add(new Segment(0, halfH, halfH, 0, -halfH, halfH));
            curves.Add(new Segment(0, -halfH, halfH, 0, -halfH, -halfH));

            // No cleanup pass follows, unlike the angle outline, and the single closed path is
            // returned as it was built.
            var path = new Path(curves);
            return [path];
        }

        #endregion Public methods
    }
}
