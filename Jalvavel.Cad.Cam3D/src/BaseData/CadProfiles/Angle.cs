/*
 * Describes an angle profile whose radii and fold angle live in the shared dimension dictionary,
 * and builds its real cross-section as a single path in the ZY plane at X = 0. GetContours first
 * hands the simplified outline to the base class and checks the dimensions, then walks the
 * outline: top outer edge, heel fillet, outer vertical face, lower flange tip, inner vertical
 * face, web fillet, inner top face and upper flange tip. Each curve starts where the previous one
 * ends, and later segments rely on this through list.Last().
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using BaseGm          = Jalvavel.Cad.Geometry;

using NormeLin.Lib.Enums;

using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Helpers;

using Jalvavel.Cad.Cam3D.Exceptions;

using System.Text.Json.Serialization;



namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    [JsonConverter(typeof(Cam3DItemJsonConverter<Angle>))]
    public sealed partial class Angle : BaseAngle
    {

        public override ProfileCategory? Category => ProfileCategory.Angle;
        /// <summary>
        /// Reads 0 when the dimension is absent. The setter ignores an unchanged value and
        /// otherwise overwrites or adds the entry, so the key is never added twice.
        /// </summary>
        public double WebRadius
        {
            get { return TryGetDim(LocalizedNames.WebRadius, 0); }
            set
            {
                if (value == WebRadius) return;
                if (dimensions.ContainsKey(LocalizedNames.WebRadius)) dimensions[LocalizedNames.WebRadius] = (double)value;
                else dimensions.Add(LocalizedNames.WebRadius, (double)value);
            }
        }
        /// <summary>
        /// Stored like WebRadius. In GetContours it decides whether each flange tip gets a fillet
        /// inside the thickness or a single break arc.
        /// </summary>
        public double FlangeRadius
        {
            get { return TryGetDim(LocalizedNames.FlangeRadius, 0); }
            set
            {
                if (value == FlangeRadius) return;
                if (dimensions.ContainsKey(LocalizedNames.FlangeRadius)) dimensions[LocalizedNames.FlangeRadius] = (double)value;
                else dimensions.Add(LocalizedNames.FlangeRadius, (double)value);
            }
        }
        /// <summary>
        /// Radius of the outer fillet between the top edge and the outer vertical face, 0 when
        /// unset.
        /// </summary>
        public double HeelRadius
        {
            get { return TryGetDim(LocalizedNames.HeelRadius, 0); }
            set
            {
                if (value == HeelRadius) return;
                if (dimensions.ContainsKey(LocalizedNames.HeelRadius)) dimensions[LocalizedNames.HeelRadius] = (double)value;
                else dimensions.Add(LocalizedNames.HeelRadius, (double)value);
            }
        }
        /// <summary>
        /// Stored like the radii but not read by GetContours.
        /// </summary>
        public double FoldAngle
        {
            get { return TryGetDim(LocalizedNames.FoldAngle, 0); }
            set
            {
                if (value == FoldAngle) return;
                if (dimensions.ContainsKey(LocalizedNames.FoldAngle)) dimensions[LocalizedNames.FoldAngle] = (double)value;
                else dimensions.Add(LocalizedNames.FoldAngle, (double)value);
            }
        }



        /// <summary>
        /// Default Constructor
        /// </summary>
        public Angle() : this(string.Empty) { }


        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="clone">Must not be null</param>
        public Angle(Angle clone) : base(clone) { }

        /// <summary>
        /// Goes through the copy constructor, so the result is an Angle and not the base type.
        /// </summary>
        public override object Clone()
        {
            return new Angle(this);
        }



        #region Contours
        public override List<Path> GetContours(bool useRealProfile, double precision = 1E-6)
        {
            // The simplified outline comes from the base class, and only the real profile needs
            // valid dimensions.
            if (!useRealProfile) return base.GetContours(false, precision);

            if (!HasValidDimensions()) throw new InvalidProfileDimensionException();

            List<ITrimmedCurve> list = new List<ITrimmedCurve>();
            // Half height and half width centre the section on the origin, with Y as height and Z
            // as width. Every value is rounded to the precision that is later passed to the
            // intersection and cleanup calls.
            double h = MathHelper.Round(Height / 2, precision);
            double w = MathHelper.Round(Width / 2, precision);
            double th = MathHelper.Round(Thickness, precision);
            double rw = MathHelper.Round(WebRadius, precision);
            double rf = MathHelper.Round(FlangeRadius, precision);
            double rh = MathHelper.Round(HeelRadius, precision);

            // r1 and d1_3 stay 0 unless the flange radius exceeds the thickness.
            double r1 = 0;

            double d1_3 = 0;


            if (rf > th)
            {
                // Half-chord of a circle of radius rf cut at depth th. For rf = 10 and th = 6 it
                // is sqrt(100 - 16) ≈ 9.165, the offset along the inner face where the break arc
                // meets it.
                r1 = MathHelper.Round(Math.Sqrt(Math.Pow(rf, 2) - Math.Pow(-th + rf, 2)), precision);
                d1_3 = MathHelper.Round(r1, precision);
            }


            // Top outer edge, from the upper flange tip to where the heel fillet begins.
            list.Add(new Segment(0, h, -w,
                                 0, h, w - rh));

            // Arc arguments are centre, start and end, so this heel fillet is centred at (h - rh,
            // w - rh).
            list.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - rh, w - rh), new Point3D(0, h, w - rh), new Point3D(0, h - rh, w), CurveOrientationType.Trigonometric));

            list.Add(new Segment(0, h - rh, w,
                                 0, -h, w));

            // When the flange radius fits within the thickness, the code draws a straight bottom
            // edge, a fillet of radius rf at the tip, then the inner face up to where the web
            // fillet starts.
            if (rf <= th)
            {
                list.Add(new Segment(0, -h, w,
                                     0, -h, w - th + rf));

                list.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -h + rf, w - th + rf), new Point3D(0, -h, w - th + rf), new Point3D(0, -h + rf, w - th), CurveOrientationType.Trigonometric));

                list.Add(new Segment(0, -h + rf, w - th,
                                     0, +h - th - rw, w - th));
            }
            else
            {
                //break point
                var cr1 = new Circle(PlanarSurface.ZY, new Point3D(0, -h + d1_3, w - th), rf);
                // Both circles have radius rf, one around the inner-face point and one around the
                // outer corner (-h, w). An intersection point lies rf from both, so it can serve
                // as the centre of an arc joining them.
                var cr2 = new Circle(PlanarSurface.ZY, new Point3D(0, -h, w), rf);

                Point3D? ip1, ip2;

                if (cr1.IntersectWith(cr2, out ip1, out ip2, precision) == CircleIntersectionType.TwoPoints)
                {
                    // 2 points of intersection     
                    if ((ip1 != null && ip1.Z > w) || (ip2 != null && ip2.Z > w))
                    {
                        if ((ip1 != null && ip1.Z > w))
                        {
                            list.Add(new Arc(PlanarSurface.ZY, ip1, new Point3D(0, -h, w), new Point3D(0, -h + d1_3, w - th), CurveOrientationType.Trigonometric));
                        }
                        else if (ip2 != null)
                        {
                            list.Add(new Arc(PlanarSurface.ZY, ip2, new Point3D(0, -h, w), new Point3D(0, -h + d1_3, w - th), CurveOrientationType.Trigonometric));
                        }
                        else
                        {
                            list.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -h + th, w - th), new Point3D(0, -h, w), new Point3D(0, -h + th, w - th), CurveOrientationType.Trigonometric));
                        }
                    }
                    else
                    {
                        list.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -h + th, w - th), new Point3D(0, -h, w), new Point3D(0, -h + th, w - th), CurveOrientationType.Trigonometric));
                    }
                }
                else
                {
                    list.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -h + th, w - th), new Point3D(0, -h, w), new Point3D(0, -h + th, w - th), CurveOrientationType.Trigonometric));
                }

            }


            // Inner vertical face up to the web fillet. In the rf <= th branch the previous
            // segment already ends here, so this segment has zero length.
            list.Add(new Segment(list.Last().EndPoint.Clone() as Point3D, new Point3D(0, h - th - rw, w - th)));
            // Web fillet between the two inner faces, turning clockwise, unlike the outer arcs.
            list.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - th - rw, w - th - rw), new Point3D(0, h - th - rw, w - th), new Point3D(0, h - th, w - th - rw), CurveOrientationType.Clockwise));


            // Mirror of the lower tip: the inner top face, the tip fillet, then the short edge up
            // to (h, -w), where the first segment started.
            if (rf <= th)
            {
                list.Add(new Segment(0, h - th, w - th - rw,
                                     0, h - th, -w + rf));

                list.Add(new Arc(PlanarSurface.ZY, new Point3D(0, h - th + rf, -w + rf), new Point3D(0, h - th, -w + rf), new Point3D(0, h - th + rf, -w), CurveOrientationType.Trigonometric));

                list.Add(new Segment(0, h - th + rf, -w,
                                     0, h, -w));
            }
            else
            {
                Arc? arcBreakPoint = null;
                //break point
                var cr1 = new Circle(PlanarSurface.ZY, new Point3D(0, h - th, -w + r1), rf);
                var cr2 = new Circle(PlanarSurface.ZY, new Point3D(0, h, -w), rf);

                Point3D? ip1, ip2;

                if (cr1.IntersectWith(cr2, out ip1, out ip2, precision) == CircleIntersectionType.TwoPoints)
                {
                    // 2 points of intersection     
                    if ((ip1 != null && ip1.Y > h) || (ip2 != null && ip2.Y > h))
                    {
                        if ((ip1 != null && ip1.Y > h))
                        {
                            arcBreakPoint = new Arc(PlanarSurface.ZY, ip1, new Point3D(0, h - th, -w + r1), new Point3D(0, h, -w), CurveOrientationType.Trigonometric);
                        }
                        else if (ip2 != null)
                        {
                            arcBreakPoint = new Arc(PlanarSurface.ZY, ip2, new Point3D(0, h - th, -w + r1), new Point3D(0, h, -w), CurveOrientationType.Trigonometric);
                        }
                        else
                        {
                            arcBreakPoint = new Arc(PlanarSurface.ZY, new Point3D(0, h, -w + th), new Point3D(0, h - th, w - th), new Point3D(0, h, w), CurveOrientationType.Trigonometric);
                        }
                    }
                    else
                    {
                        arcBreakPoint = new Arc(PlanarSurface.ZY, new Point3D(0, h, -w + th), new Point3D(0, h - th, w - th), new Point3D(0, h, w), CurveOrientationType.Trigonometric);
                    }
                }
                else
                {
                    arcBreakPoint = new Arc(PlanarSurface.ZY, new Point3D(0, h, -w + th), new Point3D(0, h - th, w - th), new Point3D(0, h, w), CurveOrientationType.Trigonometric);

                }

                // Bridges along the inner top face from the end of the web fillet to the start of
                // the chosen break arc.
                list.Add(new Segment(list.Last().EndPoint.Clone() as Point3D, arcBreakPoint.StartPoint.Clone() as Point3D));
                list.Add(arcBreakPoint);

            }

            Path ctRoft = new Path(list);
            // Cleanup uses the same precision as the rounding, and this branch returns exactly one
            // path.
            ctRoft.RemoveNullElements(precision);

            return new List<Path>() { ctRoft };
        }
        #endregion


    }
}
