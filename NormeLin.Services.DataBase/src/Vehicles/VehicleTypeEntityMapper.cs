/*
 * Maps between VehicleTypeEntity and the VehicleType enum through the generic DefaultEnumMapper
 * base.
 */
using NormeLin.Lib.Enums;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Vehicles;

public class VehicleTypeEntityMapper : DefaultEnumMapper<VehicleTypeEntity, VehicleType>
{
}
