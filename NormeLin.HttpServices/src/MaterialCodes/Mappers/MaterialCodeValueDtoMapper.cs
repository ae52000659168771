/*
 * Maps between MaterialCodeValueDto and MaterialCodeValue, adding nothing to the inherited default
 * enum mapper.
 */
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.Lib.Enums;

namespace NormeLin.HttpServices.MaterialCodes.Mappers;

public class MaterialCodeValueDtoMapper : DefaultEnumMapper<MaterialCodeValueDto, MaterialCodeValue>
{
}
