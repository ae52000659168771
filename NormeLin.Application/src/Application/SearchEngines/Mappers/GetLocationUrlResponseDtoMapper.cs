/*
 * Registers an AutoMapper profile that maps the database layer's location URL response to the HTTP
 * DTO by matching member names.
 */
using AutoMapper;
using NormeLin.HttpServices.SearchEngines.Endpoints.GetLocationUrl;
using NormeLin.Services.DataBase.SearchEngines;

namespace NormeLin.Application.SearchEngines.Mappers;

public class GetLocationUrlResponseDtoMapper : Profile
{
    public GetLocationUrlResponseDtoMapper()
    {
        CreateMap<GetLocationUrlResponse, GetLocationUrlResponseDto>();
    }
}
