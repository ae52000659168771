using System;
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using GarteVia.Core.Dto.WorkUnit;

namespace GarteVia.Core.Endpoints.WorkUnit.Run;

/// <summary>
/// Command data transfer object for running a work unit.
/// </summary>
public record RunWorkUnitCommandDto(Guid Guid) : ICommand<WorkUnitIdentityDto>
{
    /// <summary>
    /// The id comes from the "guid" route segment.
    /// </summary>
    [Description("Guid")]
    [FromRoute(Name = "guid")]
    public required Guid Guid { get; set; } = Guid;

    /// <summary>
    /// The parameterless constructor starts with Guid.Empty, so model binding can create the record
    /// before it sets Guid from the route.
    /// </summary>
    public RunWorkUnitCommandDto() : this(System.Guid.Empty)
    {
    }
}
