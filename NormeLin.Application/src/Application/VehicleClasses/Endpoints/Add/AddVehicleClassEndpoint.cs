/*
 * Exposes adding a vehicle class by closing AddEndpoint over the vehicle class command, data and
 * result DTOs, and sets both the entity name and a display name.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;

using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.HttpServices.VehicleClasses.Endpoints.Add;
using NormeLin.HttpServices.VehicleClasses.Endpoints.GetTemplate;

namespace NormeLin.Application.VehicleClasses.Endpoints.Add;

/// <summary>
/// Exposes adding a vehicle class over HTTP; the request is handled by AddVehicleClassHandler.
/// </summary>
public class AddVehicleClassEndpoint(
    IBackend backend,
    ILogger<AddVehicleClassEndpoint> logger,
    IHttpContextAccessor httpContextAccessor
) : AddEndpoint<AddVehicleClassCommandDto, DataVehicleClassDto, VehicleClassDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Unlike the unit endpoints, this also overrides DisplayEntityName, taken from
    /// VehicleClassEndpoints.
    /// </summary>
    protected override string DisplayEntityName => VehicleClassEndpoints.DisplayName;
    protected override string EntityName => VehicleClassEndpoints.EntityName;
}
