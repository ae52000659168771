/*
 * Outlines a flat bar as a Height by Thickness rectangle in the ZY plane, centred on the origin.
 * Dimensions count as valid only when both are positive and the thickness is smaller than the
 * height; GetContours throws otherwise, then rounds the half sizes to the precision and joins four
 * edges into one closed path.
 */
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Lib.Helpers;
using System.Text.Json.Serialization;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    [JsonConverter(typeof(Cam3DItemJsonConverter<Flat>))]
    public class Flat : Plate
    {
        // Read-only properties
        public override ProfileCategory? Category => ProfileCategory.Flat;

        //Properties
        public double Height { get => TryGetDim(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24669), 0); set { if (value != Height) { if (dimensions.ContainsKey(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24667))) { dimensions[Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24667)] = value; } else { dimensions.Add(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24667), value); } } } }

        //Constructors
        public Flat() : this(string.Empty) { }

        public Flat(string name) : base(name)
        {
            // Written through the setter, which stores the value only when it differs from what
            // the getter reads.
            Height = 0;
        }

        public Flat(Flat clone) : base(clone) { }

        public override object Clone() => new Flat(this);

        //Public methods
        //Check if dimensions are valid
        public override bool HasValidDimensions() => Height > 0 && Thickness > 0 && Thickness < Height;

        //Compute the contours
        public override List<Path> GetContours(bool useRealProfile, double precision = 1e-06)
        {
            if (!HasValidDimensions()) throw new InvalidProfileDimensionException();

            // Get contour points
            var elements = new List<ITrimmedCurve>();

            var height = MathHelper.Round(Height / 2, precision);
            var thickness = MathHelper.Round(Thickness / 2, precision);

            // Points are (Y, Z) at X = 0; Height 100 and Thickness 10 give half sizes 50 and 5, so
            // the path runs (-50, -5), (50, -5), (50, 5), (-50, 5) and back to the start.
            elements.Add(new Segment(0, -height, -thickness, 0, height, -thickness));

            elements.Add(new Segment(0, height, -thickness, 0, height, thickness));

            elements.Add(new Segment(0, height, thickness, 0, -height, thickness));

            elements.Add(new Segment(0, -height, thickness, 0, -height, -thickness));

            // Get contour path
            var path = new Path(elements);

            // Remove elements with null length
            path.RemoveNullElements(precision);

            return new List<Path>() { path };
        }
    }
}
