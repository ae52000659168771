/*
 * Maps between UnitSystemDto and UnitSystem purely by inheriting DefaultEnumMapper, with no
 * members of its own.
 */
using NormeLin.Lib.Enums;

namespace NormeLin.HttpServices.Units.Mappers;

public class UnitSystemDtoMapper
    : DefaultEnumMapper<Dto.UnitSystemDto, UnitSystem> { }
