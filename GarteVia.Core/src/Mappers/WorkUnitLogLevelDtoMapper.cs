/*
 * AutoMapper profile converting WorkUnitLogLevel and WorkUnitLogLevelDto both ways with a plain
 * cast instead of member-wise mapping.
 */
using AutoMapper;
using GarteVia.Core.Dto.WorkUnit;
using ObvaTec.Process;

namespace GarteVia.Core.Mappers;

public class WorkUnitLogLevelDtoMapper : Profile
{
    public WorkUnitLogLevelDtoMapper()
    {
        CreateMap<WorkUnitLogLevel, WorkUnitLogLevelDto>().ConvertUsing(static (entry, _) => (WorkUnitLogLevelDto)entry);
        CreateMap<WorkUnitLogLevelDto, WorkUnitLogLevel>().ConvertUsing(static (entry, _) => (WorkUnitLogLevel)entry);
    }
}
