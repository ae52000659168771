/*
 * An update command that pairs a vehicle class's integer Id with its new data and passes both to
 * its base type. The parameterless constructor gives Id 0 and default data.
 */
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.VehicleClasses.Dto;

namespace NormeLin.HttpServices.VehicleClasses.Endpoints.Update;

public record UpdateVehicleClassCommandDto(
    int Id,
    DataVehicleClassDto Data
) : BaseIdUpdateCommandDto<VehicleClassDto, DataVehicleClassDto>(Id, Data)
{
    public UpdateVehicleClassCommandDto()
        : this(0, new DataVehicleClassDto())
    {
    }
}
