using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    [JsonConverter(typeof(Cam3DItemJsonConverter<HexagonalBar>))]
    public sealed class HexagonalBar : BaseBar
    {
        /// <summary>
        /// כותרת הפרוגיל
        /// </summary>
        public override ProfileCategory? Category => ProfileCategory.HexagonalBar;
        
        /// <summary>
        /// CTOR
        /// </summary>
        public HexagonalBar() : this(string.Empty)
        {
        }

        /// <summary>
        /// CTOR
        /// </summary>
        public HexagonalBar(string name) : base(name)
        {
            // Height starts at zero, so a newly built bar has no size until a Height is assigned.
            Height = 0;
        }

        /// <summary>
        /// CTOR
        /// </summary>
        public HexagonalBar(HexagonalBar clone) : base(clone)
        {
        }

        /// <summary>
        /// מביא עותק חדש של הפרוגיל
        /// </summary>
        public override object Clone()
        {
            return new HexagonalBar(this);
        }

        /// <summary>
        /// מביא את הגובה הכולל של הפרוגיל
        /// </summary>
        public override double? GetHeight()
        {
            // Vertex-to-vertex height is twice the face length. Example: Height 20 gives face
            // 11.547, about 23.094.
            return 2 * GetFaceHeight();
        }

        /// <summary>
        /// פונקציה המחזירה את גובה הפרוגיל לפני חישובי משולשים
        /// </summary>
        public double GetFaceHeight()
        {
            // Height/2 divided by cos 30° gives the face length. Example: Height 20 gives 10 /
            // 0.866, about 11.547.
            return Height / 2 / Math.Cos(Math.PI / 6);
        }

        /// <summary>
        /// מביא את הרוחב הכולל של הפרוגיל
        /// </summary>
        public override double? GetWidth()
        {
            return TryGetDim(CreationDimensions.Width);
        }

        /// <summary>
        /// מביא את רוחב הדפנה העליונה של הפרוגיל
        /// </summary>
        public override double? GetTopFlangeWidth()
        {
            return null;
        }

        /// <summary>
        /// מביא את רוחב הדפנה התחתונה של הפרוגיל
        /// </summary>
        public override double? GetBottomFlangeWidth()
        {
            return null;
        }

        /// <summary>
        /// מביא את עובי השוק של הפרוגיל
        /// </summary>
        public override double? GetWebThickness(bool includeRadius = false)
        {
            // A solid bar has no separate web, so the full height is reported as web thickness.
            return GetHeight();
        }

        /// <summary>
        /// מביא את עובי הדפנה העליונה של הפרוגיל
        /// </summary>
        public override double? GetTopFlangeThickness(bool includeRadius = false)
        {
            return null;
        }

        /// <summary>
        /// מביא את עובי הדפנה התחתונה של הפרוגיל
        /// </summary>
        public override double? GetBottomFlangeThickness(bool includeRadius = false)
        {
            return null;
        }

        /// <summary>
        /// מביא את עובי הדפנות המינמלי של הפרוגיל
        /// </summary>
        public override double? GetMinFlangeThickness(bool includeRadius = false)
        {
            return null;
        }

        /// <summary>
        /// מביא את עובי הדפנות המקסימלי של הפרוגיל
        /// </summary>
        public override double? GetMaxFlangeThickness(bool includeRadius = false)
        {
            return null;
        }

        /// <summary>
        /// מביא את ההיטלים הנקודתיים של הפרופיל
        /// </summary>
        /// <param name="useRealProfile">תא סימון האם להחזיר את הפרופיל המעוגל או המרובע שלו - אמת אם מתאים לפרופיל עם רדיוס</param>
        /// <param name="precision">עוצמת עיגול</param>
        public override List<Path> GetContours(bool useRealProfile, double precision = 1e-6)
        {
            if (!HasValidDimensions())
                throw new InvalidProfileDimensionException();

            List<ITrimmedCurve> curves = new List<ITrimmedCurve>();

            // h is half the face length; the two vertical faces run from -h to h.
            double h = MathHelper.Round(GetFaceHeight() / 2, precision);
            double height = MathHelper.Round(GetHeight().GetValueOrDefault() / 2, precision);
            double width = MathHelper.Round(GetWidth().GetValueOrDefault() / 2, precision);

            // Six segments form a closed hexagon with vertical faces at ±width and sharp tips at
            // ±height on the Y axis, each half the total extent. useRealProfile has no effect
            // because the bar has no rounded corners.
            curves.Add(new Segment(0, -h,         -width, 0, h,          -width));
            curves.Add(new Segment(0, h,          -width, 0, height,     0));
            curves.Add(new Segment(0, height,     0,      0, h,          width));
            curves.Add(new Segment(0, h,          width,  0, -h,         width));
            curves.Add(new Segment(0, -h,         width,  0, -height,    0));
            curves.Add(new Segment(0, -height,    0,      0, -h,         -width));

            // No null-element removal is done here, so a bar with zero Height gives zero-length
            // faces.
            var path = new Path(curves);

            return [path];
        }
    }
}
