/*
 * Delete-by-id command for vehicles; all its members come from BaseIdDeleteCommandDto.
 */
using GarteVia.Core.SqlData.Attributes;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Vehicles.Dto;

namespace NormeLin.HttpServices.Vehicles.Endpoints.Delete
{

    [DeleteEndpoint]
    public sealed record DeleteVehicleCommandDto : BaseIdDeleteCommandDto
    {
    }
}
