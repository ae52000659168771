/*
 * An add command that carries a vehicle class's data to its base type, which is typed by
 * VehicleClassDto and DataVehicleClassDto. The parameterless constructor starts from default data.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.VehicleClasses.Dto;

namespace NormeLin.HttpServices.VehicleClasses.Endpoints.Add;

public sealed record AddVehicleClassCommandDto(
    DataVehicleClassDto Data
) : BaseAddCommandDto<VehicleClassDto, DataVehicleClassDto>(Data)
{
    public AddVehicleClassCommandDto()
        : this(new DataVehicleClassDto())
    {
    }
}
