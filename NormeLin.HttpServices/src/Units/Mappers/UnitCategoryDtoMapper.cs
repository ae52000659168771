/*
 * Maps between UnitCategoryDto and UnitCategory purely by inheriting DefaultEnumMapper, with no
 * members of its own.
 */
using NormeLin.Lib.Enums;

namespace NormeLin.HttpServices.Units.Mappers;

public class UnitCategoryDtoMapper
    : DefaultEnumMapper<Products.Dto.UnitCategoryDto, UnitCategory> { }
