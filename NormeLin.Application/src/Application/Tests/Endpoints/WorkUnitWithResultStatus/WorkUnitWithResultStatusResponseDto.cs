/*
 * Defines the two-value result reported for the work unit and an AutoMapper profile that maps it
 * in both directions to the service's WorkUnitWithResult type.
 */
using System.ComponentModel.DataAnnotations.Schema;
using AutoMapper;
using GarteVia.Core.Dto.WorkUnit;
using NormeLin.Services.DataBase.Tests;

namespace NormeLin.Application.Tests.Endpoints.WorkUnitWithResultStatus;

public record WorkUnitWithResultStatusResponseDto(int Val1, int Val2);
public class WorkUnitWithResultStatusResponseDtoMapper : Profile
{
    public WorkUnitWithResultStatusResponseDtoMapper()
    {
        CreateMap<WorkUnitWithResultStatusResponseDto, NormeLin.Services.DataBase.Tests.WorkUnitWithResult>().ReverseMap();
    }
}
