/*
 * AutoMapper profile that maps a backend health report onto the health status response DTO by
 * matching member names.
 */
using AutoMapper;
using GarteVia.Core.Health;

namespace GarteVia.Service.Health.Endpoints.GetStatus;

public class BackendHealthReportMapper : Profile
{
    public BackendHealthReportMapper()
    {
        CreateMap<BackendHealthReport, GetHealthStatusResponseDto>();
    }
}
