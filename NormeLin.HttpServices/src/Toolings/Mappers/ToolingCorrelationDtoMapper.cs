/*
 * Binds DefaultEnumMapper to ToolingCorrelationDto and ToolingCorrelation, adding no members.
 */
using NormeLin.HttpServices.Toolings.Dto;
using NormeLin.Lib.Enums;

namespace NormeLin.HttpServices.Toolings.Mappers
{
    public class ToolingCorrelationDtoMapper : DefaultEnumMapper<ToolingCorrelationDto, ToolingCorrelation>
    {
    }
}
