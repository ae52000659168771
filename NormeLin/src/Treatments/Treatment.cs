using System.ComponentModel.DataAnnotations;
using NormeLin.Lib.Enums;

namespace NormeLin.Treatments;

/// <summary>
/// Property shared by all Treatment models.
/// </summary>
public class Treatment : ITreatmentShared
{
    public string Name { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// New treatments default to usable in production unless set otherwise (as DataTreatmentDto's default).
    /// </summary>
    public TreatmentScope Scope { get; set; } = TreatmentScope.UsableInProduction;

    /// <summary>
    /// Both tooling fields start at their enum's default member.
    /// </summary>
    public ToolingPartType ToolingPartType { get; set; } = default;

    public ToolingStatus ToolingStatus { get; set; } = default;
}
