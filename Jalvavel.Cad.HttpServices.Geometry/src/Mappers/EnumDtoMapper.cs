/*
 * Declares an AutoMapper profile that registers no maps.
 */
using AutoMapper;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Mappers;

public class EnumDtoMapper : Profile
{
}
