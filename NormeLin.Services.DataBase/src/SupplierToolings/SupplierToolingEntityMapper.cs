/*
 * AutoMapper profile that converts among the supplier-tooling domain model, its database entity
 * and the link wrapper. Entity to link is built by hand and reuses the entity-to-model map for
 * Data. Link to entity flattens the members of Data onto the entity and ignores the four audit
 * fields, so mapping onto an existing entity leaves them untouched.
 */
using AutoMapper;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using NormeLin.Services.DataBase.Toolings;

namespace NormeLin.Services.DataBase.SupplierToolings;

public class SupplierToolingEntityMapper : Profile
{
    public SupplierToolingEntityMapper()
    {
        CreateMap<NormeLin.SupplierToolings.SupplierTooling, SupplierToolingEntity>();
        
        // Reverse mapping - SupplierToolingEntity to SupplierTooling
        CreateMap<SupplierToolingEntity, NormeLin.SupplierToolings.SupplierTooling>();
        
        // Id comes from ToolingId and Action is fixed to None; the nested Tooling entity goes
        // through the configured ToolingLink map.
        CreateMap<SupplierToolingEntity, SupplierToolingLink>()
            .ConvertUsing((source, dest, context) => new SupplierToolingLink
            {
                Action = DomainAction.None,
                Id = source.ToolingId,
                Data = context.Mapper.Map<NormeLin.SupplierToolings.SupplierTooling>(source),
                CreationDate = source.CreationDate,
                ModificationDate = source.ModificationDate,
                CreationUserId = source.CreationUserId,
                ModificationUserId = source.ModificationUserId,
                Tooling = context.Mapper.Map<ToolingLink>(source.Tooling)
            });
        
        // Reverse mapping - SupplierToolingLink to SupplierToolingEntity
        CreateMap<SupplierToolingLink, SupplierToolingEntity>()
            .ForMember(dest => dest.CreationDate, opt => opt.Ignore())
            .ForMember(dest => dest.ModificationDate, opt => opt.Ignore())
            .ForMember(dest => dest.CreationUserId, opt => opt.Ignore())
            .ForMember(dest => dest.ModificationUserId, opt => opt.Ignore())
            .IncludeMembers(dest => dest.Data);
    }
}
