using AutoMapper;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.Products;
using NormeLin.Services.DataBase.Products;
using NormeLin.Services.DataBase.Units;

namespace NormeLin.Application.Products.Mappers;

/// <summary>
/// Written here: the profile came empty. The product handlers map the service's links to ProductDto (the id and
/// audit columns from the link, a user id not stamped reading -1 as the DTO's default; the rest from its product), and
/// the request's DataProductDto to the link they hand to the service (the status through 160's ProductStatusDtoMapper;
/// the unit category is not sent: the service takes it from the product's unit, which the link names).
/// </summary>
public partial class ProductDtoMapper
{
    public ProductDtoMapper()
    {
        CreateMap<Product, ProductDto>();

        CreateMap<ProductLink, ProductDto>()
            .IncludeMembers(src => src.Data)
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id ?? 0))
            // The product's own unit id: the link's Unit (loaded only on a save) would otherwise be flattened into it.
            .ForMember(dest => dest.UnitId, opt => opt.MapFrom(src => src.Data.UnitId))
            .ForMember(dest => dest.CreationDate, opt => opt.MapFrom(src => src.CreationDate ?? default))
            .ForMember(dest => dest.ModificationDate, opt => opt.MapFrom(src => src.ModificationDate ?? default))
            .ForMember(dest => dest.CreationUserId, opt => opt.MapFrom(src => src.CreationUserId ?? -1))
            .ForMember(dest => dest.ModificationUserId, opt => opt.MapFrom(src => src.ModificationUserId ?? -1));

        CreateMap<DataProductDto, Product>()
            .ForMember(dest => dest.UnitCategory, opt => opt.Ignore());

        // The unit the request names goes with the link as a unit link of that id: the save loads the units its
        // links name, and the product takes its unit category from it.
        CreateMap<DataProductDto, ProductLink>()
            .ForMember(dest => dest.Data, opt => opt.MapFrom(src => src))
            .ForMember(dest => dest.Unit, opt => opt.MapFrom(src => src.UnitId > 0 ? new UnitLink { Id = src.UnitId } : null));
    }
}
