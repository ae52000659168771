/*
 * Passes a work unit's Guid and an optional minimum log level and log index to the base status
 * query; the parameterless constructor sets Guid.Empty and leaves both null.
 */
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Endpoints.WorkUnit;
using System.ComponentModel.DataAnnotations;

namespace NormeLin.Application.Tests.Endpoints.WorkUnitWithResultStatus;

public record WorkUnitWithResultStatusQueryDto(Guid Guid, WorkUnitLogLevelDto? MinimumLogLevel,
        int? MinimumLogIndex)
    : BaseWorkUnitStatusQueryDto<WorkUnitWithResultStatusResponseDto>(Guid, MinimumLogLevel, MinimumLogIndex)
{
    public WorkUnitWithResultStatusQueryDto() : this(Guid.Empty, null, null)
    {
    }
}
