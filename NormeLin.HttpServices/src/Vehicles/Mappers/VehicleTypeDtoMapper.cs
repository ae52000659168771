/*
 * Maps VehicleTypeDto to VehicleType entirely through DefaultEnumMapper's inherited behaviour.
 */
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.Lib.Enums;

namespace NormeLin.HttpServices.Vehicles.Mappers
{

    public class VehicleTypeDtoMapper : DefaultEnumMapper<VehicleTypeDto, VehicleType>
    {
    }

}
