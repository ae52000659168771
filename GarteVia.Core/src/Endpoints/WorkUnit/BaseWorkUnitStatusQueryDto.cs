/*
 * Defines query records that take a work unit's Guid from the route and optional minimum log level
 * and log index filters from the query string, in a plain form and in a form typed by a class
 * result. Each record declares its own Guid property, set from the positional Guid, and has a
 * parameterless constructor that starts with Guid.Empty and null filters.
 */
using System;
using System.ComponentModel;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using static GarteVia.Core.Dto.WorkUnit.WorkUnitStatusDto;

namespace GarteVia.Core.Endpoints.WorkUnit
{
  public record BaseWorkUnitStatusQueryDto(
    Guid Guid,
    [property: Description("Minimum log level")]
    [property: FromQuery(Name = "minimumLogLevel")]
    WorkUnitLogLevelDto? MinimumLogLevel,
    [property: Description("Minimum log index")]
    [property: FromQuery(Name = "minimumLogIndex")]
    int? MinimumLogIndex
  ) : IWorkUnitStatusQuery
  {
    [Description("Guid")]
    [FromRoute(Name = "guid")]
    public required Guid Guid { get; set; } = Guid;

    public BaseWorkUnitStatusQueryDto()
      : this(Guid.Empty, default!, default)
    {

    }
  }
  public record BaseWorkUnitStatusQueryDto<TResult>(
    Guid Guid,
    [property: Description("Minimum log level")]
    [property: FromQuery(Name = "minimumLogLevel")]
    WorkUnitLogLevelDto? MinimumLogLevel,
    [property: Description("Minimum log index")]
    [property: FromQuery(Name = "minimumLogIndex")]
    int? MinimumLogIndex
  ) : IWorkUnitStatusQuery<TResult>
    where TResult : class
  {
    [Description("Guid")]
    [FromRoute(Name = "guid")]
    public required Guid Guid { get; set; } = Guid;

    public BaseWorkUnitStatusQueryDto()
      : this(Guid.Empty, default!, default)
    {

    }
  }
}
