/*
 * AutoMapper profile mapping WorkUnitLogEntry to its DTO by member name, leaving null collections
 * null instead of empty.
 */
using AutoMapper;
using GarteVia.Core.Dto.WorkUnit;
using ObvaTec.Process;

namespace GarteVia.Core.Mappers;

public class WorkUnitLogEntryDtoMapper : Profile
{
    public WorkUnitLogEntryDtoMapper()
    {
        AllowNullCollections = true;

        CreateMap<WorkUnitLogEntry, WorkUnitLogEntryDto>();
    }
}
