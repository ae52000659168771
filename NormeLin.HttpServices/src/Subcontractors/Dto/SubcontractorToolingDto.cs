/*
 * Describes a link between a subcontractor and a tooling, with audit dates and user ids; each
 * positional parameter seeds a settable property of the same name, so values can come from the
 * constructor or be assigned later.
 */
using System;
using System.ComponentModel;
using System.Text.Json.Serialization;
using NormeLin.HttpServices.Toolings.Dto;

namespace NormeLin.HttpServices.Subcontractors.Dto;

public record SubcontractorToolingDto(int SubcontractorId, int ToolingId, DateTime CreationDate,
    DateTime ModificationDate, int CreationUserId, int ModificationUserId,
    ToolingDto? Tooling)
{
    [Description("Subcontractor Id")]
    public int SubcontractorId { get; set; } = SubcontractorId;

    [Description("Tooling Id")]
    public int ToolingId { get; set; } = ToolingId;

    [Description("Creation date")]
    public DateTime CreationDate { get; set; } = CreationDate;

    [Description("Modification date")]
    public DateTime ModificationDate { get; set; } = ModificationDate;

    [Description("Creation user Id")]
    public int CreationUserId { get; set; } = CreationUserId;

    [Description("Modification user Id")]
    public int ModificationUserId { get; set; } = ModificationUserId;

    /// <summary>
    /// System.Text.Json leaves Tooling out of the output when it is null.
    /// </summary>
    [Description("Tooling (when expanded)")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public ToolingDto? Tooling { get; set; } = Tooling;

    /// <summary>
    /// Parameterless path for callers that fill properties later; both ids and both user ids start
    /// at -1, and the two dates read DateTime.Now separately, so they can differ slightly.
    /// </summary>
    public SubcontractorToolingDto() : this(-1, -1, DateTime.Now, DateTime.Now, -1, -1, null)
    {
    }
}
