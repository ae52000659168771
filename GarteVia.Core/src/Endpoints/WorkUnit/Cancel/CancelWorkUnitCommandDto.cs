/*
 * Defines the cancel command, which carries the work unit's GUID bound from the "guid" route
 * segment and yields a WorkUnitIdentityDto.
 */
using System;
using System.ComponentModel;
using MediatR;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using AutoMapper;
using GarteVia.Core.Messaging;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Dto.WorkUnit;

namespace GarteVia.Core.Endpoints.WorkUnit.Cancel;

#region Query

/// <summary>
/// Parameters for the CancelWorkUnit action
/// </summary>
/// <param name="Guid">Guid</param>
public record CancelWorkUnitCommandDto
(
    Guid Guid
) : ICommand<WorkUnitIdentityDto>
{
    [Description("Guid")]
    [FromRoute(Name = "guid")]
    public required Guid Guid { get; set; } = Guid;

    /// <summary>
    /// Starts from Guid.Empty; because Guid is required, callers of this constructor must still set
    /// it in an object initializer.
    /// </summary>
    public CancelWorkUnitCommandDto() : this(Guid.Empty)
    {
    }
}
#endregion
