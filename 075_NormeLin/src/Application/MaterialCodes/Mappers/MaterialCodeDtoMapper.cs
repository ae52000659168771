using AutoMapper;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.MaterialCodes;
using NormeLin.Services.DataBase.Locations;
using NormeLin.Services.DataBase.MaterialCodes;

namespace NormeLin.Application.MaterialCodes.Mappers;

/// <inheritdoc />
public class MaterialCodeDtoMapper : Profile
{
    
}
