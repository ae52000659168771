/*
 * Describes a grating plate through three dimensions kept in the dimensions store: the grating
 * thickness and the height and width of its openings. It counts as valid only when all three are
 * positive, and it reports no overall height or width, so callers get null from both.
 */
using System.Text.Json.Serialization;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    [JsonConverter(typeof(Cam3DItemJsonConverter<GratingPlate>))]
    public partial class GratingPlate : Plate
    {
        // Read-only properties
        public override ProfileCategory? Category => ProfileCategory.GratingPlate;

        //Properties
        public double GratingThickness { get => TryGetDim(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24665), 0); set { if (value != GratingThickness) { if (dimensions.ContainsKey(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24679))) { dimensions[Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24679)] = value; } else { dimensions.Add(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24679), value); } } } }

        /// <summary>
        /// The setter leaves the store untouched when the new value equals the current reading and
        /// otherwise replaces or adds the entry.
        /// </summary>
        public double OpenningHeight { get => TryGetDim(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24677), 0); set { if (value != OpenningHeight) { if (dimensions.ContainsKey(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24675))) { dimensions[Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24675)] = value; } else { dimensions.Add(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24675), value); } } } }

        public double OpenningWidth { get => TryGetDim(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24673), 0); set { if (value != OpenningWidth) { if (dimensions.ContainsKey(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24687))) { dimensions[Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24687)] = value; } else { dimensions.Add(Jalvavel.Cad.Lib.Helpers.PylonJaggedArrays.pv(24687), value); } } } }

        //Constructors
        public GratingPlate() : this(string.Empty) { }
        public GratingPlate(GratingPlate clone) : base(clone) { }

        public override object Clone() => new GratingPlate(this);

        //Public methods
        //Check if dimensions are valid
        public override bool HasValidDimensions() => GratingThickness > 0 && OpenningHeight > 0 && OpenningWidth > 0;

        //Get the height of a profile
        public override double? GetHeight()
        {
            // Always null whatever the stored dimensions, so code that sizes profiles by height
            // must handle a missing value.
            return null;
        }

        //Get the width of a profile
        public override double? GetWidth()
        {
            // Also null regardless of the opening width or grating thickness.
            return null;
        }
    }
}
