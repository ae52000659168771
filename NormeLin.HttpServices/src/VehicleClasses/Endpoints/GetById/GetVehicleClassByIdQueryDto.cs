/*
 * A query for one vehicle class by its integer Id, which it passes to the base query.
 */
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.VehicleClasses.Dto;

namespace NormeLin.HttpServices.VehicleClasses.Endpoints.GetById;

public sealed record GetVehicleClassByIdQueryDto(
    int Id
) : BaseGetByIdQueryDto<VehicleClassDto>(Id)
{
    /// <summary>
    /// Id defaults to 0 when no value is supplied.
    /// </summary>
    public GetVehicleClassByIdQueryDto()
        : this(0)
    {
    }
}
