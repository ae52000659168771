using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Helpers;
using System.Text.Json.Serialization;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    [JsonConverter(typeof(Cam3DItemJsonConverter<BulbFlat>))]
    public sealed partial class BulbFlat : Flat
    {
        // Read-only properties
        public override ProfileCategory? Category => ProfileCategory.BulbFlat;

        //Properties        
        public double Width { get => TryGetDim(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24633), 0); set { if (value != Width) { if (dimensions.ContainsKey(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24647))) { dimensions[Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24647)] = value; } else { dimensions.Add(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24647), value); } } } }
        /// <summary>
        /// The getter and setter of each dimension use different dimension keys, so a value that is
        /// set is read back only if both keys resolve to the same entry.
        /// </summary>
        public double Radius { get => TryGetDim(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24645), 0); set { if (value != Radius) { if (dimensions.ContainsKey(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24643))) { dimensions[Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24643)] = value; } else { dimensions.Add(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24643), value); } } } }
        public double BulbThickness { get => TryGetDim(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24641), 0); set { if (value != BulbThickness) { if (dimensions.ContainsKey(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24655))) { dimensions[Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24655)] = value; } else { dimensions.Add(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24655), value); } } } }
        public double Angle { get => TryGetDim(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24653), 0); set { if (value != Angle) { if (dimensions.ContainsKey(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24663))) { dimensions[Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24663)] = value; } else { dimensions.Add(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24663), value); } } } }

        //Constructors
        public BulbFlat() : this(string.Empty) { }
        public BulbFlat(BulbFlat clone) : base(clone) { }

        public override object Clone() => new BulbFlat(this);

        //Public methods
        //Compute the flange thickness as: R * (1 + cos(B)) / cos(B), where R is bulb radius, cos is the cosine and B is the bulb angle
        public double GetFlangeThickness(bool includeRadius)
        {
            // Example: Radius 10 and Angle 60 give 10 * (1 + 0.5) / 0.5 = 30. includeRadius is not
            // used, and Angle 90 makes the cosine near zero, so the result grows without bound.
            return Radius * (1 + Math.Cos(MathHelper.DegreesToRadians(Angle))) / Math.Cos(MathHelper.DegreesToRadians(Angle));
        }

        //Compute the min flange thckness as: R * (2 - tan(B)), where R is bulb radius, tan is the tangent and B is the bulb angle
        public override double? GetMinFlangeThickness(bool includeRadius = false)
        {
            // Example: Radius 10 and Angle 45 give 10 * (2 - 1) = 10. Angles above about 63.4
            // degrees make tan(B) greater than 2, so the result turns negative.
            var result = Radius * (2 - Math.Tan(MathHelper.DegreesToRadians(Angle)));

            // Without the radius, T1 is subtracted, leaving R * (2 - tan(B)) - R * (1 - tan(B)) =
            // R. Example: Radius 10 gives 10 whatever the angle.
            return includeRadius ? result : result -= CalculateT1();
        }

        //Compute the max flange thckness as: R * (2 - tan(B)) + (Width - Thickness) * tan(B), adding R * cos(B) / (1 + sin(B)) when the radius is not included
        public override double? GetMaxFlangeThickness(bool includeRadius = false)
        {
            // This always starts from the value with the radius included, so the includeRadius
            // flag below only decides whether T2 is added.
            var minFlangeThickness = GetMinFlangeThickness(includeRadius: true);

            // Example: Radius 10, Angle 45, Width 30 and Thickness 10 give 10 + 1 * 20 = 30 with
            // the radius included, and 30 + 10 * 0.707 / 1.707, about 34.14, without it.
            return minFlangeThickness.HasValue ? !includeRadius ? minFlangeThickness.Value + (Math.Tan(MathHelper.DegreesToRadians(Angle)) * (Width - Thickness)) + CalculateT2() : minFlangeThickness.Value + (Math.Tan(MathHelper.DegreesToRadians(Angle)) * (Width - Thickness)) : null;
        }

        //Compute the first term of the flange thickness as: R * (1- tan(B)), where R is bulb radius, tan is the tangent and B is the bulb angle
        private double CalculateT1()
        {
            // Example: Radius 10 and Angle 45 give 10 * (1 - 1) = 0.
            return Radius * (1 - Math.Tan(MathHelper.DegreesToRadians(Angle)));
        }

        //Compute the second term of the flange thickness as: R * cos(B) / (1 + sin(B)), where R is bulb radius, sin is the sine, cos is the cosine and B is the bulb angle
        private double CalculateT2()
        {
            // Example: Radius 10 and Angle 0 give 10 * 1 / 1 = 10. Angle -90 makes the divisor
            // zero.
            return Radius * (Math.Cos(MathHelper.DegreesToRadians(Angle)) / (1 + Math.Sin(MathHelper.DegreesToRadians(Angle))));
        }

        //Compute the contours
        public override List<Path> GetContours(bool useRealProfile, double precision = 1e-06)
        {
            // Validity is checked by the HasValidDimensions inherited from Flat, which looks only
            // at Height and Thickness. Width, Radius, BulbThickness and Angle are not checked
            // here.
            if (!HasValidDimensions()) throw new InvalidProfileDimensionException();

            // Get contour points

            var elements = new List<ITrimmedCurve>();

            //Get the half web height and the flange width
            var webHeight = MathHelper.Round(Height / 2, precision);
            // The web is centred on zero and runs from -webThickness to +webThickness. The bulb
            // starts at -webThickness, so the flange spans Width measured from the web's far face.
            var flangeWidth = MathHelper.Round(Width, precision);

            //Get the thickness of web and flange and the radius measurements
            var webThickness = MathHelper.Round(Thickness / 2, precision);
            // Thickness is halved because the web is centred on the axis. BulbThickness and Radius
            // are used at full size.
            var bulbThickness = MathHelper.Round(BulbThickness, precision);
            var bulbRadius = MathHelper.Round(Radius, precision);

            //Get the bulb flange thickness
            var flangeMinThickness = MathHelper.Round(GetMinFlangeThickness(includeRadius: true) ?? 0, precision);
            // The minimum and the maximum both include the radius, so the sloped edge runs
            // from R * (2 - tan(B)) down to that value plus the slope term.
            var flangeMaxThickness = MathHelper.Round(GetMaxFlangeThickness(includeRadius: true) ?? 0, precision);

            // T2 is not rounded, unlike the other measurements, so points built from it are not
            // snapped to the precision grid.
            var t2 = CalculateT2();

            var cosB = Math.Cos(MathHelper.DegreesToRadians(Angle));
            var sinB = Math.Sin(MathHelper.DegreesToRadians(Angle));

            //Start point
            if (!useRealProfile)
            {
                // A positive BulbThickness selects a square bulb of depth BulbThickness + 2R.
                // Otherwise the angled outline based on the flange thickness formulas is used.
                if (bulbThickness > 0)
                {
                    //Contour line to top
                    elements.Add(new Segment(0, webHeight, -webThickness, 0, webHeight, flangeWidth - webThickness));

                    //Contour line at top flange
                    elements.Add(new Segment(0, webHeight, flangeWidth - webThickness, 0, webHeight - bulbThickness - (2 * bulbRadius), flangeWidth - webThickness));

                    //Contour line at top-left of the bulb
                    elements.Add(new Segment(0, webHeight - bulbThickness - (2 * bulbRadius), flangeWidth - webThickness, 0, webHeight - bulbThickness - (2 * bulbRadius), webThickness));

                    //Contour line at left
                    elements.Add(new Segment(0, webHeight - bulbThickness - (2 * bulbRadius), webThickness, 0, -webHeight, webThickness));

                    //Contour line at bottom
                    elements.Add(new Segment(0, -webHeight, webThickness, 0, -webHeight, -webThickness));

                    //Contour line at bottom-right of the bulb
                    elements.Add(new Segment(0, -webHeight, -webThickness, 0, webHeight, -webThickness));
                }
                else
                {
                    //Contour line to top
                    elements.Add(new Segment(0, webHeight, -webThickness, 0, webHeight, flangeWidth - webThickness));

                    //Contour line at top flange
                    if (flangeMinThickness > 0)
                    {
                        // A zero or negative minimum thickness drops the vertical edge, and the
                        // sloped edge then starts directly at the top corner.
                        elements.Add(new Segment(0, webHeight, flangeWidth - webThickness, 0, webHeight - flangeMinThickness, flangeWidth - webThickness));
                    }

                    //Contour line at top-left of the bulb
                    elements.Add(new Segment(0, webHeight - flangeMinThickness, flangeWidth - webThickness, 0, webHeight - flangeMaxThickness, webThickness));

                    //Contour line at left
                    elements.Add(new Segment(0, webHeight - flangeMaxThickness, webThickness, 0, -webHeight, webThickness));

                    //Contour line at bottom
                    elements.Add(new Segment(0, -webHeight, webThickness, 0, -webHeight, -webThickness));

                    //Contour line at bottom-right of the bulb
                    elements.Add(new Segment(0, -webHeight, -webThickness, 0, webHeight, -webThickness));
                }
            }
            else
            {
                // The rounded outline replaces corners with quarter arcs of Radius. Each arc
                // starts at the end point of the previous element, so the order of the Add calls
                // must be kept.
                if (bulbThickness > 0)
                {
                    //Contour line to top
                    elements.Add(new Segment(0, webHeight, -webThickness, 0, webHeight, flangeWidth - webThickness - bulbRadius));

                    //Contour line at top-left of the top flange
                    elements.Add(new Arc(PlanarSurface.ZY, new Point3D(0, webHeight - bulbRadius, flangeWidth - webThickness - bulbRadius), new Point3D(elements.Last().EndPoint), new Point3D(0, webHeight - bulbRadius, flangeWidth - webThickness), CurveOrientationType.Clockwise));

                    //Contour line at top flange
                    elements.Add(new Segment(0, webHeight - bulbRadius, flangeWidth - webThickness, 0, webHeight - bulbRadius - bulbThickness, flangeWidth - webThickness));

                    //Contour line at top-left of the bulb
                    elements.Add(new Arc(PlanarSurface.ZY, new Point3D(0, webHeight - bulbRadius - bulbThickness, flangeWidth - webThickness - bulbRadius), new Point3D(elements.Last().EndPoint), new Point3D(0, webHeight - bulbThickness - 2 * bulbRadius, flangeWidth - webThickness - bulbRadius), CurveOrientationType.Clockwise));

                    //Contour line at left-bottom of the bulb
                    elements.Add(new Segment(0, webHeight - bulbThickness - 2 * bulbRadius, flangeWidth - webThickness - bulbRadius, 0, webHeight - bulbThickness - 2 * bulbRadius, webThickness + bulbRadius));

                    //Contour line at top-right of the bulb
                    elements.Add(new Arc(PlanarSurface.ZY, new Point3D(0, webHeight - bulbThickness - 3 * bulbRadius, webThickness + bulbRadius), new Point3D(elements.Last().EndPoint), new Point3D(0, webHeight - bulbThickness - 3 * bulbRadius, webThickness), CurveOrientationType.Trigonometric));

                    //Contour line at left
                    elements.Add(new Segment(0, webHeight - bulbThickness - 3 * bulbRadius, webThickness, 0, -webHeight, webThickness));

                    //Contour line at bottom
                    elements.Add(new Segment(0, -webHeight, webThickness, 0, -webHeight, -webThickness));

                    //Contour line at bottom-right of the bulb
                    elements.Add(new Segment(0, -webHeight, -webThickness, 0, webHeight, -webThickness));
                }
                else
                {
                    //Contour line to top
                    elements.Add(new Segment(0, webHeight, -webThickness, 0, webHeight, flangeWidth - webThickness - bulbRadius));

                    //Contour line at top-left of the bulb
                    elements.Add(new Arc(PlanarSurface.ZY, new Point3D(0, webHeight - bulbRadius, flangeWidth - webThickness - bulbRadius), new Point3D(elements.Last().EndPoint), new Point3D(0, webHeight - bulbRadius - bulbRadius * cosB, flangeWidth - webThickness - bulbRadius + (bulbRadius * sinB)), CurveOrientationType.Clockwise));

                    //Contour line at top flange
                    elements.Add(new Segment(0, webHeight - bulbRadius - bulbRadius * cosB, flangeWidth - webThickness - bulbRadius + (bulbRadius * sinB), 0, webHeight - flangeMaxThickness + t2 * sinB, webThickness + (t2 * cosB)));

                    //Contour line at top-right of the bulb
                    elements.Add(new Arc(PlanarSurface.ZY, new Point3D(0, webHeight - flangeMaxThickness - t2, webThickness + bulbRadius), new Point3D(elements.Last().EndPoint), new Point3D(0, webHeight - flangeMaxThickness - t2, webThickness), CurveOrientationType.Trigonometric));

                    //Contour line at left
                    elements.Add(new Segment(0, webHeight - flangeMaxThickness - t2, webThickness, 0, -webHeight, webThickness));

                    //Contour line at bottom
                    elements.Add(new Segment(0, -webHeight, webThickness, 0, -webHeight, -webThickness));

                    //Contour line at bottom-right of the bulb
                    elements.Add(new Segment(0, -webHeight, -webThickness, 0, webHeight, -webThickness));
                }
            }

            // Get contour path
            var path = new Path(elements);

            // Remove elements with null length
            path.RemoveNullElements(precision);

            // Segments shorter than the precision have been removed. For example, Radius 0
            // collapses the arcs and their neighbouring joins.
            return new List<Path>() { path };
        }
    }
}
