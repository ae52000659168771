/*
 * Carries the editable fields of a treatment: name, description, scope, tooling part type, tooling
 * status and tooling ids. Each constructor parameter is copied into a settable property with a
 * Description attribute, so values can change after construction.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Toolings.Dto;
using NormeLin.Treatments;

namespace NormeLin.HttpServices.Treatments.Dto;

public record DataTreatmentDto(
    string Name,
    string Description,
    TreatmentScopeDto Scope,
    ToolingPartTypeDto ToolingPartType,
    ToolingStatusDto ToolingStatus,
    IEnumerable<int> ToolingIds)
    : ISaveIdData, ITreatmentShared
{
    [Description("Name")]
    [Required]
    public string Name { get; set; } = Name;

    [Description("Description")]
    public string Description { get; set; } = Description;

    [Description("Treatment Scope")]
    public TreatmentScopeDto Scope { get; set; } = Scope;

    [Description("Tooling part type")]
    public ToolingPartTypeDto ToolingPartType { get; set; } = ToolingPartType;

    [Description("Machining status")]
    public ToolingStatusDto ToolingStatus { get; set; } = ToolingStatus;

    [Description("Subcontractor tooling Ids")]
    public IEnumerable<int>? ToolingIds { get; set; } = ToolingIds;

    /// <summary>
    /// Builds an instance with empty strings and fixed enum defaults.
    /// </summary>
    public DataTreatmentDto() : this(string.Empty, string.Empty, TreatmentScopeDto.UsableInProduction,
        ToolingPartTypeDto.AllParts, ToolingStatusDto.AllowMachining, null!)
    {
    }
}
