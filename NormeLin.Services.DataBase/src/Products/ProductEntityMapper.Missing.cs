using AutoMapper;
using NormeLin.Lib.Enums;
using NormeLin.Products;
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Products;

/// <summary>
/// Written here: no part held it. Maps as the unit and material entity mappers do: a stored product to its link with
/// the audit columns, and a link or product back to the entity without touching the key or the audit columns (the
/// unit category and status go through their enum mappers).
/// </summary>
public class ProductEntityMapper : Profile
{
    public ProductEntityMapper()
    {
        CreateMap<Product, ProductEntity>()
            .ForMember(entity => entity.Id, opt => opt.Ignore())
            .ForMember(entity => entity.CreationDate, opt => opt.Ignore())
            .ForMember(entity => entity.ModificationDate, opt => opt.Ignore())
            .ForMember(entity => entity.CreationUserId, opt => opt.Ignore())
            .ForMember(entity => entity.ModificationUserId, opt => opt.Ignore());

        CreateMap<ProductEntity, Product>();

        CreateMap<ProductEntity, ProductLink>()
            .ConvertUsing((source, dest, context) => new ProductLink
            {
                Action = DomainAction.None,
                Id = source.Id,
                Data = context.Mapper.Map<Product>(source),
                CreationDate = source.CreationDate,
                ModificationDate = source.ModificationDate,
                CreationUserId = source.CreationUserId,
                ModificationUserId = source.ModificationUserId
            });

        CreateMap<ProductLink, ProductEntity>()
            .ForMember(entity => entity.Id, opt => opt.Ignore())
            .ForMember(entity => entity.CreationDate, opt => opt.Ignore())
            .ForMember(entity => entity.ModificationDate, opt => opt.Ignore())
            .ForMember(entity => entity.CreationUserId, opt => opt.Ignore())
            .ForMember(entity => entity.ModificationUserId, opt => opt.Ignore())
            .ForMember(entity => entity.Unit, opt => opt.Ignore())
            .ForMember(entity => entity.UnitId, opt => opt.MapFrom(link => link.Data.UnitId))
            .IncludeMembers(link => link.Data);
    }
}

/// <summary>
/// Written here: the product's status between the entity and the domain, as the other enum mappers of the part.
/// </summary>
public class ProductStatusEntityMapper : DefaultEnumMapper<ProductStatusEntity, ProductStatus>;
