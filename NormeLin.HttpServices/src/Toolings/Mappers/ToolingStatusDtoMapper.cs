/*
 * Binds DefaultEnumMapper to ToolingStatusDto and ToolingStatus, adding no members.
 */
using NormeLin.HttpServices.Toolings.Dto;
using NormeLin.Lib.Enums;

namespace NormeLin.HttpServices.Toolings.Mappers
{
    public class ToolingStatusDtoMapper : DefaultEnumMapper<ToolingStatusDto, ToolingStatus>
    {
    }
}
