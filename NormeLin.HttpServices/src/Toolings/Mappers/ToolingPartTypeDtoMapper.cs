/*
 * Binds DefaultEnumMapper to ToolingPartTypeDto and ToolingPartType, adding no members.
 */
using NormeLin.HttpServices.Toolings.Dto;
using NormeLin.Lib.Enums;

namespace NormeLin.HttpServices.Toolings.Mappers
{
    public class ToolingPartTypeDtoMapper : DefaultEnumMapper<ToolingPartTypeDto, ToolingPartType>
    {
    }
}
