/*
 * Carries the fields a client supplies for a painting, with Description attributes documenting
 * each property and Name marked as required. The record implements IPaintingShared, so code that
 * works through that interface can read and write Name and Thickness.
 */
using NormeLin.HttpServices.Toolings.Dto;
using NormeLin.Paintings;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace NormeLin.HttpServices.Paintings.Dto
{
    public record DataPaintingDto(
        [property: Description("Name")]
        [property: Required]
        string Name,
        [property: Description("Thickness")]
        double? Thickness,
        [property: Description("Tooling part type")]
        ToolingPartTypeDto ToolingPartType,
        [property: Description("Machining status")]
        ToolingStatusDto ToolingStatus,
        [property: Description("UnitaryBundle")]
        bool UnitaryBundle,
        [property: Description("SymmetryX")]
        bool SymmetryX,
        [property: Description("SymmetryY")]
        bool SymmetryY,
        [property: Description("SymmetryXY")]
        bool SymmetryXY,
        [property: Description("Painting tooling Ids")]
        IEnumerable<int> ToolingIds)
        : IPaintingShared
    {
        // IPaintingShared sets these, so they are settable rather than init-only.
        public string Name { get; set; } = Name;
        /// <summary>
        /// Thickness is nullable, so null stays distinct from the 0 that the parameterless
        /// constructor assigns.
        /// </summary>
        public double? Thickness { get; set; } = Thickness;

        /// <summary>
        /// The parameterless constructor fills in defaults: an empty name, thickness 0, all parts,
        /// machining allowed, unitary bundle off and all three symmetry flags on. ToolingIds starts
        /// as null under null!, so it has a value only once assigned.
        /// </summary>
        public DataPaintingDto() : this(string.Empty, 0, ToolingPartTypeDto.AllParts, ToolingStatusDto.AllowMachining, false, true, true, true, null!)
        {
        }
    }
}
