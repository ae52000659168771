using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Cam3D.ProjectStructure;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    [JsonConverter(typeof(Cam3DItemJsonConverter<Hat>))]
    public sealed partial class Hat : Profile
    {
        /// <summary>
        /// כותרת הפרוגיל
        /// </summary>
        public override ProfileCategory? Category => ProfileCategory.HatProfile;

        #region Dimensions

        /// <summary>
        /// גובה פרוגיל
        /// </summary>
        public double Height
        {
            get => TryGetDim(Language.Heb_Height, 0);
            set
            {
                // The equality guard skips the write when the value already matches what the
                // getter reports, so an absent dimension set to zero is never added to the
                // dictionary.
                if (value != Height)
                {
                    // The dictionary is keyed by CreationDimensions while the getter reads through
                    // a Language key; both must name the same entry or a set value will not be
                    // read back.
                    if (dimensions.ContainsKey(CreationDimensions.Height))
                        dimensions[CreationDimensions.Height] = value;
                    else
                        dimensions.Add(CreationDimensions.Height, value);
                }
            }
        }

        /// <summary>
        /// רוחב פרוגיל
        /// </summary>
        public double Width
        {
            get => TryGetDim(Language.Heb_Width, 0);
            set
            {
                if (value != Width)
                {
                    if (dimensions.ContainsKey(CreationDimensions.Width))
                        dimensions[CreationDimensions.Width] = value;
                    else
                        dimensions.Add(CreationDimensions.Width, value);
                }
            }
        }

        /// <summary>
        /// עובי פרוגיל
        /// </summary>
        public double Thickness
        {
            get => TryGetDim(Language.Heb_Thickness, 0);
            set
            {
                if (value != Thickness)
                {
                    if (dimensions.ContainsKey(CreationDimensions.Thickness))
                        dimensions[CreationDimensions.Thickness] = value;
                    else
                        dimensions.Add(CreationDimensions.Thickness, value);
                }
            }
        }

        /// <summary>
        /// רדיוס פרוגיל
        /// </summary>
        public double Radius
        {
            get => TryGetDim(Language.Heb_Radius, 0);
            set
            {
                if (value != Radius)
                {
                    if (dimensions.ContainsKey(CreationDimensions.Radius))
                        dimensions[CreationDimensions.Radius] = value;
                    else
                        dimensions.Add(CreationDimensions.Radius, value);
                }
            }
        }

        /// <summary>
        /// רוחב שפה פרוגיל
        /// </summary>
        public double LipsWidth
        {
            get => TryGetDim(Language.Heb_Lips, 0);
            set
            {
                if (value != LipsWidth)
                {
                    if (dimensions.ContainsKey(CreationDimensions.LipsWidth))
                        dimensions[CreationDimensions.LipsWidth] = value;
                    else
                        dimensions.Add(CreationDimensions.LipsWidth, value);
                }
            }
        }

        #endregion

        /// <summary>
        /// CTOR
        /// </summary>
        public Hat() : this(string.Empty)
        {
        }

        /// <summary>
        /// CTOR
        /// </summary>
        public Hat(Hat clone) : base(clone)
        {
        }

        /// <summary>
        /// מביא עותק חדש של הפרוגיל
        /// </summary>
        public override object Clone()
        {
            return new Hat(this);
        }

        /// <summary>
        /// checks the dimensions and returns whether they are valid
        /// </summary>
        public override bool HasValidDimensions()
        {
            // Thickness must stay below half of Height and half of Width so the inner hollow keeps
            // positive size, and below LipsWidth so each lip keeps a positive length of l - t.
            // The radius must fit in each lip and in half the hollow's width and height, or the
            // rounded outline's straight runs turn back on themselves.
            return Height > 0 &&
                   Width > 0 &&
                   Thickness > 0 &&
                   LipsWidth > 0 &&
                   Thickness < Height / 2 &&
                   Thickness < Width / 2 &&
                   Thickness < LipsWidth &&
                   Radius <= LipsWidth - Thickness &&
                   Radius <= (Width - 2 * Thickness) / 2 &&
                   Radius <= (Height - Thickness) / 2;
        }

        /// <summary>
        /// מביא את הגובה הכולל של הפרוגיל
        /// </summary>
        public override double? GetHeight()
        {
            return TryGetDim(CreationDimensions.Height); ;
        }

        /// <summary>
        /// מביא את הרוחב הכולל של הפרוגיל
        /// </summary>
        public override double? GetWidth()
        {
            // Overall width is the inner opening plus both lips. Example: Width 100, Thickness 5,
            // LipsWidth 20 gives 90 + 40 = 130.
            return (Width - 2 * Thickness) + 2 * LipsWidth;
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
            double? horizontalBrimWidth = TryGetDim(CreationDimensions.LipsWidth);

            // Without includeRadius, or when LipsWidth is absent, the lip width alone is returned,
            // and it may be null.
            if (!includeRadius || horizontalBrimWidth == null)
                return horizontalBrimWidth;

            double? verticalBrimWidth = TryGetDim(CreationDimensions.Radius);

            if (verticalBrimWidth == null)
                return horizontalBrimWidth;

            // With includeRadius, the result is lip width plus radius. Example: lip 20 and radius
            // 3 give 23.
            return horizontalBrimWidth.GetValueOrDefault() + verticalBrimWidth.GetValueOrDefault();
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
        public override List<Path> GetContours(bool useRealProfile, double precision = 1e-6)
        {
            // Invalid dimensions throw before any geometry is built, so the segment coordinates
            // below can rely on t < h and t < l.
            if (!HasValidDimensions())
                throw new InvalidProfileDimensionException();

            // Height and Width are halved so the outline is centred on the origin; h and w are
            // half-sizes, while t, l and r stay full values.
            double h = MathHelper.Round(Height / 2, precision);
            double w = MathHelper.Round(Width / 2, precision);
            double t = MathHelper.Round(Thickness, precision);
            double l = MathHelper.Round(LipsWidth, precision);
            double r = MathHelper.Round(Radius, precision);

            List<ITrimmedCurve> curves = new List<ITrimmedCurve>();

            if (!useRealProfile)
            {
                // The sharp outline is a closed loop of twelve segments in the ZY plane with x
                // always 0. It starts at the bottom of the left lip and goes up the outer web,
                // across the top and down the right side, then back through the inner hollow. Each
                // segment ends where the next one begins.
                curves.Add(new Segment(0, -h, -w - l + t, 0, -h + t, -w - l + t));
                curves.Add(new Segment(0, -h + t, -w - l + t, 0, -h + t, -w));
                curves.Add(new Segment(0, -h + t, -w, 0, h, -w));
                curves.Add(new Segment(0, h, -w, 0, h, w));
                curves.Add(new Segment(0, h, w, 0, -h + t, w));
                curves.Add(new Segment(0, -h + t, w, 0, -h + t, w + l - t));
                curves.Add(new Segment(0, -h + t, w + l - t, 0, -h, w + l - t));
                curves.Add(new Segment(0, -h, w + l - t, 0, -h, w - t));
                curves.Add(new Segment(0, -h, w - t, 0, h - t, w - t));
                curves.Add(new Segment(0, h - t, w - t, 0, h - t, -w + t));
                curves.Add(new Segment(0, h - t, -w + t, 0, -h, -w + t));
                curves.Add(new Segment(0, -h, -w + t, 0, -h, -w - l + t));
            }
            else
            {
                // The rounded outline follows the same route, but each corner is shortened by r
                // and joined with an arc. Every arc starts at the end point of the previous curve,
                // so the order of these Add calls must be kept.
                curves.Add(new Segment(0, -h, -w - l + t, 0, -h + t, -w - l + t));
                curves.Add(new Segment(0, -h + t, -w - l + t, 0, -h + t, -w - r));
                // Corners bending into the hollow are clockwise and outer corners
                // counter-clockwise; swapping the orientation would draw the long way round the
                // centre.
                curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -h + t + r, -w - r), new Point3D(curves.Last().EndPoint), new Point3D(0, -h + t + r, -w), Jalvavel.Cad.Lib.Enums.Geometry.CurveOrientationType.Clockwise)); // radius
                curves.Add(new Segment(0, -h + t + r, -w, 0, h - r, -w));
                curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - r, -w + r), new Point3D(curves.Last().EndPoint), new Point3D(0, h, -w + r), Jalvavel.Cad.Lib.Enums.Geometry.CurveOrientationType.Trigonometric)); // radius
                curves.Add(new Segment(0, h, -w + r, 0, h, w - r));
                curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - r, w - r), new Point3D(curves.Last().EndPoint), new Point3D(0, h - r, w), Jalvavel.Cad.Lib.Enums.Geometry.CurveOrientationType.Trigonometric)); // radius
                curves.Add(new Segment(0, h - r, w, 0, -h + t + r, w));
                curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -h + t + r, w + r), new Point3D(curves.Last().EndPoint), new Point3D(0, -h + t, w + r), Jalvavel.Cad.Lib.Enums.Geometry.CurveOrientationType.Clockwise)); // radius
                curves.Add(new Segment(0, -h + t, w + r, 0, -h + t, w + l - t));
                curves.Add(new Segment(0, -h + t, w + l - t, 0, -h, w + l - t));
                curves.Add(new Segment(0, -h, w + l - t, 0, -h, w - t + r));
                curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -h + r, w - t + r), new Point3D(curves.Last().EndPoint), new Point3D(0, -h + r, w - t), Jalvavel.Cad.Lib.Enums.Geometry.CurveOrientationType.Trigonometric)); // radius
                curves.Add(new Segment(0, -h + r, w - t, 0, h - t - r, w - t));
                curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - t - r, w - t - r), new Point3D(curves.Last().EndPoint), new Point3D(0, h - t, w - t - r), Jalvavel.Cad.Lib.Enums.Geometry.CurveOrientationType.Clockwise)); // radius
                curves.Add(new Segment(0, h - t, w - t - r, 0, h - t, -w + t + r));
                curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - t - r, -w + t + r), new Point3D(curves.Last().EndPoint), new Point3D(0, h - t - r, -w + t), Jalvavel.Cad.Lib.Enums.Geometry.CurveOrientationType.Clockwise)); // radius
                curves.Add(new Segment(0, h - t - r, -w + t, 0, -h + r, -w + t));
                curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -h + r, -w + t - r), new Point3D(curves.Last().EndPoint), new Point3D(0, -h, -w + t - r), Jalvavel.Cad.Lib.Enums.Geometry.CurveOrientationType.Trigonometric)); // radius
                curves.Add(new Segment(0, -h, -w + t - r, 0, -h, -w - l + t));
            }

            Path path = new Path(curves);
            // When r is zero the arcs and their neighbouring segments collapse to zero length;
            // this step is expected to remove such elements within precision.
            path.RemoveNullElements(precision);

            // A single closed path is returned; the hat has no separate inner contour.
            return [path];
        }
    }
}
