/*
 * Holds one work unit's identity and settings as an immutable record, with a Description attribute
 * on each property. IsMine is nullable and is left out of serialized JSON when it is null.
 */
using System.Text.Json.Serialization;
using System.ComponentModel;

namespace GarteVia.Core.Dto.WorkUnit;


[Description("Work unit definition used by work unit manager only")]
public sealed record WorkUnitIdentityDto(
    [property: Description("Guid")] Guid Guid,
    [property: Description("Guid for the type of the work unit.")] Guid TypeGuid,
    [property: Description("Progress tracking is enabled")] bool ProgressEnabled,
    [property: Description("Progress notifications is enabled")] bool NotificationEnabled,
    [property: Description("Progress notifications hub URL")] string? NotificationHubUrl,
    [property: Description("Work unit support cancellation")] bool SupportCancellation,
    [property: Description("Label")] string Label,
    [property: Description("Is current user work unit"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] bool? IsMine)
{
    /// <summary>
    /// Parameterless constructor that sets empty Guids, an empty label, every flag to false and no
    /// hub URL or IsMine value.
    /// </summary>
    public WorkUnitIdentityDto() : this(Guid.Empty, Guid.Empty, false, false, null, false, string.Empty, null)
    {
    }
}
