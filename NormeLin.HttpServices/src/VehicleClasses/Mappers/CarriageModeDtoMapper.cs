/*
 * Pairs CarriageModeDto with CarriageMode for DefaultEnumMapper and adds no mapping rules of its
 * own.
 */
using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.Lib.Enums;

namespace NormeLin.HttpServices.VehicleClasses.Mappers;

public class CarriageModeDtoMapper : DefaultEnumMapper<CarriageModeDto, CarriageMode>
{
}
