using AutoMapper;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.Locations;
using NormeLin.Services.DataBase.Locations;

namespace NormeLin.Application.Locations.Mappers;

/// <inheritdoc />
public partial class LocationDtoMapper : Profile
{
    
}
