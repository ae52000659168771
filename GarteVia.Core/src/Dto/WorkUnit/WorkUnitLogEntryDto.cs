/*
 * Immutable record for one log line of a work unit, holding an index, a timestamp, a level and a
 * message.
 */
using System.ComponentModel;

namespace GarteVia.Core.Dto.WorkUnit;

[Description("Worker work unit log entry")]
public record WorkUnitLogEntryDto(
    [property: Description("Time stamp")] int Index,
    [property: Description("Time stamp")] DateTime Timestamp,
    [property: Description("Level")] WorkUnitLogLevelDto Level,
    [property: Description("Message")] string Message)
{
    /// <summary>
    /// Defaults are index 0, DateTime.MinValue, Info level and an empty message.
    /// </summary>
    public WorkUnitLogEntryDto() : this(0, DateTime.MinValue, WorkUnitLogLevelDto.Info, string.Empty)
    {
    }
}
