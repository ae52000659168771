/*
 * Builds the cross-section outline of a C channel in the ZY plane, centred on the origin, with the
 * web on the +Z side and both flanges reaching toward -Z. Only when the real profile is requested
 * and the web radius is at least the precision does it trace its own closed path of eight segments
 * and two fillet arcs at the inner web-to-flange corners. Every other case goes to the BaseChannel
 * contour.
 */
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
    [JsonConverter(typeof(Cam3DItemJsonConverter<CChannel>))]
    public sealed class CChannel : BaseChannel
    {
        // Read-only properties
        public override ProfileCategory? Category => ProfileCategory.CChannel;

        //Properties
        public double WebRadius { get => TryGetDim(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24657), 0); set { if (value != WebRadius) { if (dimensions.ContainsKey(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24671))) { dimensions[Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24671)] = value; } else { dimensions.Add(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24671), value); } } } }

        //Constructors
        public CChannel() : this(string.Empty) { }

        public CChannel(string name) : base(name)
        {
            WebRadius = 0;
        }

        public CChannel(CChannel clone) : base(clone) { }

        public override object Clone() => new CChannel(this);

        //Public methods
        //Compute the contours
        public override List<Path> GetContours(bool useRealProfile, double precision = 1e-06)
        {
            // A radius below the precision counts as no fillet, so such channels fall back to the
            // base outline even when the real profile is asked for.
            if (useRealProfile && WebRadius >= precision)
            {
                if (!HasValidDimensions()) throw new InvalidProfileDimensionException();

                // Get contour points
                var elements = new List<ITrimmedCurve>();

                var height = MathHelper.Round(Height / 2, precision);
                var width = MathHelper.Round(Width / 2, precision);

                var webThickness = MathHelper.Round(WebThickness, precision);
                var flangeThickness = MathHelper.Round(FlangeThickness, precision);
                var webRadius = MathHelper.Round(WebRadius, precision);

                // Point pairs are (Y, Z) at X = 0, starting at the bottom flange tip; for example
                // Height 100, Width 50, flange 8, web 6 and radius 5 give half sizes 50 and 25, so
                // this edge runs from (-50, -25) to (-42, -25).
                elements.Add(new Segment(0, -height, -width, 0, -height + flangeThickness, -width));

                elements.Add(new Segment(0, -height + flangeThickness, -width, 0, -height + flangeThickness, width - webThickness - webRadius));

                // In that example the quarter fillet is centred at (-37, 14) and runs from the
                // flange face at (-42, 14) to the web face at (-37, 19).
                elements.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -height + flangeThickness + webRadius, width - webThickness - webRadius), new Point3D(0, -height + flangeThickness, width - webThickness - webRadius), new Point3D(0, -height + flangeThickness + webRadius, width - webThickness), CurveOrientationType.Trigonometric));

                elements.Add(new Segment(0, -height + flangeThickness + webRadius, width - webThickness, 0, height - flangeThickness - webRadius, width - webThickness));

                elements.Add(new Arc(PlanarSurface.ZY, new Point3D(0, height - flangeThickness - webRadius, width - webThickness - webRadius), new Point3D(0, height - flangeThickness - webRadius, width - webThickness), new Point3D(0, height - flangeThickness, width - webThickness - webRadius), CurveOrientationType.Trigonometric));

                elements.Add(new Segment(0, height - flangeThickness, width - webThickness - webRadius, 0, height - flangeThickness, -width));

                elements.Add(new Segment(0, height - flangeThickness, -width, 0, height, -width));

                // Across the top, down the back of the web at Z = +width and along the bottom back
                // to the start point, which closes the path.
                elements.Add(new Segment(0, height, -width, 0, height, width));

                elements.Add(new Segment(0, height, width, 0, -height, width));

                elements.Add(new Segment(0, -height, width, 0, -height, -width));

                // Get contour path
                var path = new Path(elements);

                // Remove elements with null length
                path.RemoveNullElements(precision);

                return new List<Path>() { path };
            }
            return base.GetContours(useRealProfile, precision);
        }
    }
}
