/*
 * Describes a stored treatment: its id, the same classification fields as the editable data, audit
 * dates and user ids, and an optional list of linked toolings. Constructor parameters are copied
 * into settable properties that carry Description attributes.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;
using NormeLin.HttpServices.Toolings.Dto;

namespace NormeLin.HttpServices.Treatments.Dto;

public record TreatmentDto(
    int Id,
    string Name,
    string? Description,
    TreatmentScopeDto Scope,
    ToolingPartTypeDto ToolingPartType,
    ToolingStatusDto ToolingStatus,
    DateTime CreationDate,
    DateTime ModificationDate,
    int CreationUserId,
    int ModificationUserId,
    List<TreatmentToolingDto>? TreatmentToolings)
{
    [Description("ID")]
    public int Id { get; set; } = Id;

    [Description("Name")]
    public string Name { get; set; } = Name;

    [Description("Treatment description")]
    public string? Description { get; set; } = Description;

    [Description("Treatment Scope")]
    public TreatmentScopeDto Scope { get; set; } = Scope;

    [Description("Tooling part type")]
    public ToolingPartTypeDto ToolingPartType { get; set; } = ToolingPartType;

    [Description("Machining status")]
    public ToolingStatusDto ToolingStatus { get; set; } = ToolingStatus;

    [Description("Creation date")]
    public DateTime CreationDate { get; set; } = CreationDate;

    [Description("Modification date")]
    public DateTime ModificationDate { get; set; } = ModificationDate;

    [Description("Id of creation user")]
    public int CreationUserId { get; set; } = CreationUserId;

    [Description("Id of modification user")]
    public int ModificationUserId { get; set; } = ModificationUserId;

    [Description("List of toolings related to treatment (when expanded)")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<TreatmentToolingDto>? TreatmentToolings { get; set; } = TreatmentToolings;

    /// <summary>
    /// The defaults mark an unsaved record: Id 0 and both user ids -1. Each date comes from its own
    /// DateTime.Now call in local time, so the two dates can differ by a few ticks.
    /// </summary>
    public TreatmentDto() : this(0, string.Empty, null, TreatmentScopeDto.UsableInProduction,
        ToolingPartTypeDto.AllParts, ToolingStatusDto.AllowMachining, DateTime.Now, DateTime.Now, -1, -1, null)
    {
    }
}
