/*
 * A delete command for vehicle classes that declares no members beyond its base.
 */
using GarteVia.Core.SqlData.Endpoints.DeleteById;

namespace NormeLin.HttpServices.VehicleClasses.Endpoints.Delete;

public sealed record DeleteVehicleClassCommandDto
    : BaseIdDeleteCommandDto;
