/*
 * Registers an AutoMapper profile that turns the by-name supplier response into its DTO, with
 * IsSubcontractor set to the inverse of SameType.
 */
using AutoMapper;
using NormeLin.HttpServices.Suppliers.Endpoints.GetByName;
using NormeLin.Services.DataBase.Suppliers;

namespace NormeLin.Application.Suppliers.Endpoints.GetByName;

public class GetSupplierByNameDtoMapper : Profile
{
    public GetSupplierByNameDtoMapper()
    {
        CreateMap<GetSupplierByNameResponse, GetSupplierByNameResponseDto>()
            .ForMember(dst => dst.IsSubcontractor, opt => opt.MapFrom(src => !src.SameType));
    }
}
