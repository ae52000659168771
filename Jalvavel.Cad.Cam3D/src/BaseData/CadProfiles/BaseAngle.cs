/*
 * Models an angle profile whose leg height, leg width and thickness are stored in the inherited
 * dimensions dictionary under the H, B and T keys, and builds its outline from those three values.
 * The section queries read other keys (H_Total, B_Total, B_Top, T_Web, T_Top, R_Root), so
 * assigning the editable properties does not change what those queries return. GetContours rejects
 * invalid dimensions with an exception, then traces a closed L-shaped outline in the x = 0 plane,
 * centred on its bounding box.
 */
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    [JsonConverter(typeof(Cam3DItemJsonConverter<BaseAngle>))]
    public partial class BaseAngle : Profile
    {
        #region Constructors

        public BaseAngle() : this(string.Empty)
        {

        }

        public BaseAngle(BaseAngle clone) : base(clone)
        {
        }

        #endregion Constructors

        #region Properties

        public override ProfileCategory? Category => ProfileCategory.Angle;
        public double Height
        {
            get
            {
                return TryGetDim(ProfileDimensions.H, 0);
            }
            set
            {
                // Returning early on an equal value means re-assigning the current value never
                // adds a key; any other value overwrites the existing entry or creates it.
                if (value == Height)
                    return;

                if (dimensions.ContainsKey(ProfileDimensions.H))
                    dimensions[ProfileDimensions.H] = value;
                else
                    dimensions.Add(ProfileDimensions.H, value);
            }
        }

        public double Width
        {
            get
            {
                return TryGetDim(ProfileDimensions.B, 0);
            }
            set
            {
                if (value == Width)
                    return;

                if (dimensions.ContainsKey(ProfileDimensions.B))
                    dimensions[ProfileDimensions.B] = value;
                else
                    dimensions.Add(ProfileDimensions.B, value);
            }
        }

        public double Thickness
        {
            get
            {
                return TryGetDim(ProfileDimensions.T, 0);
            }
            set
            {
                if (value == Thickness)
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
            return new BaseAngle(this);
        }


        /// <summary>
        /// Reads H_Total, not the H key written by Height, so the two values can differ.
        /// </summary>
        public override double? GetHeight()
        {
            return TryGetDim(ProfileDimensions.H_Total);
        }

        public override double? GetWidth()
        {
            return TryGetDim(ProfileDimensions.B_Total);
        }

        public override double? GetTopFlangeWidth()
        {
            return TryGetDim(ProfileDimensions.B_Top);
        }

        public override double? GetBottomFlangeWidth()
        {
            return null;
        }

        /// <summary>
        /// Returns null when T_Web is absent. When includeRadius is set and R_Root is present, the
        /// root radius is added, e.g. T_Web 8 and R_Root 12 give 20. A missing R_Root leaves the
        /// bare thickness.
        /// </summary>
        public override double? GetWebThickness(bool includeRadius = false)
        {
            var t = TryGetDim(ProfileDimensions.T_Web);
            if (!includeRadius || t is null)
                return t;

            var r1 = TryGetDim(ProfileDimensions.R_Root);
            if (r1 is null)
                return t;

            return t + r1;
        }

        public override double? GetTopFlangeThickness(bool includeRadius = false)
        {
            var t = TryGetDim(ProfileDimensions.T_Top);
            if (!includeRadius || t is null)
                return t;

            var r1 = TryGetDim(ProfileDimensions.R_Root);
            if (r1 is null)
                return t;

            return t + r1;
        }

        public override double? GetBottomFlangeThickness(bool includeRadius = false)
        {
            return null;
        }

        /// <summary>
        /// Min and max both delegate to the top flange because the bottom flange always reports
        /// null here.
        /// </summary>
        public override double? GetMinFlangeThickness(bool includeRadius = false)
        {
            return GetTopFlangeThickness(includeRadius);
        }

        public override double? GetMaxFlangeThickness(bool includeRadius = false)
        {
            return GetTopFlangeThickness(includeRadius);
        }

        /// <summary>
        /// Throws InvalidProfileDimensionException before any geometry is built if the dimensions
        /// are not valid.
        /// </summary>
        public override List<Path> GetContours(bool useRealProfile, double precision = 1e-6)
        {
            if (!HasValidDimensions())
                throw new InvalidProfileDimensionException();

            var curves = new List<ITrimmedCurve>();

            // Halves and thickness are rounded with the caller's precision before any vertex is
            // formed.
            var halfL = MathHelper.Round(Height / 2.0, precision);
            var halfW = MathHelper.Round(Width / 2.0, precision);
            var t = MathHelper.Round(Thickness, precision);

            // Read as a start point (x,y,z) followed by an end point, each edge ends where the
            // next begins and the last returns to the first. With Height 100, Width 60 and
            // Thickness 10, the (y,z) vertices are (40,-30), (50,-30), (50,30), (-50,30), (-50,20)
            // and (40,20). This gives a full-height leg between z 20 and 30 and a full-width leg
            // between y 40 and 50.
            curves.Add(new Segment(0, halfL - t, -halfW, 0, halfL, -halfW));
            curves.Add(new Segment(0, halfL, -halfW, 0, halfL, halfW));
            curves.Add(new Segment(0, halfL, halfW, 0, -halfL, halfW));
            curves.Add(new Segment(0, -halfL, halfW, 0, -halfL, halfW - t));
            curves.Add(new Segment(0, -halfL, halfW - t, 0, halfL - t, halfW - t));
            curves.Add(new Segment(0, halfL - t, halfW - t, 0, halfL - t, -halfW));

            var path = new Path(curves);
            // When t is 0, the first and fourth edges have equal endpoints. The cleanup reuses the
            // same precision as the rounding above.
            path.RemoveNullElements(precision);

            return [path];
        }

        #endregion Public methods
    }
}
