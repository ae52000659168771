/*
 * Represents a stored painting as sent to clients: the editable fields plus its Id, creation and
 * modification dates, and the Ids of the users who made those changes. PaintingToolings is dropped
 * from JSON output when null, so the key is absent rather than an empty array unless toolings were
 * expanded. Unlike DataPaintingDto, it does not implement IPaintingShared.
 */
using NormeLin.HttpServices.Toolings.Dto;
using NormeLin.Paintings;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace NormeLin.HttpServices.Paintings.Dto
{
    /// <summary>
    /// The record's generated equality compares PaintingToolings by list reference, so two
    /// instances whose lists hold the same items are still unequal.
    /// </summary>
    public record PaintingDto(
        [property: Description("ID")]
        int Id,
        [property: Description("Name")]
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
        [property: Description("Creation date")]
        DateTime CreationDate,
        [property: Description("Modification date")]
        DateTime ModificationDate,
        [property: Description("Id of creation user")]
        int CreationUserId,
        [property: Description("Id of modification user")]
        int ModificationUserId,
        [property: Description("List of toolings related to painting (when expanded)")]
        [property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        List<PaintingToolingDto> PaintingToolings)
    {
        /// <summary>
        /// The defaults are Id 0, user Ids -1 and local DateTime.Now for both dates, read by two
        /// separate calls that may differ slightly. PaintingToolings stays null, so serializing a
        /// default instance leaves that key out.
        /// </summary>
        public PaintingDto() : this(0, string.Empty, 0, ToolingPartTypeDto.AllParts, ToolingStatusDto.AllowMachining, false, true, true, true, DateTime.Now, DateTime.Now, -1, -1, null!)
        { }
    }
}
