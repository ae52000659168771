/*
 * Queries a work unit's status by Guid; the generic variant's status DTO also carries a
 * reference-type result.
 */
using System;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Messaging;

namespace GarteVia.Core.Endpoints.WorkUnit;

public interface IWorkUnitStatusQuery : IQuery<WorkUnitStatusResult<WorkUnitStatusDto>>
{
    Guid Guid { get; set; }
}

public interface IWorkUnitStatusQuery<TResult> : IQuery<WorkUnitStatusResult<WorkUnitStatusDto<TResult>>>
    where TResult : class
{
    Guid Guid { get; set; }
}
