/*
 * An AutoMapper profile that maps a material code mat between its domain model, its database
 * entity and its link wrapper, in both directions. Turning an entity into a link builds the link
 * by hand, while turning a link into an entity copies the entity's fields from the link's Data.
 */
using AutoMapper;

using NormeLin.MaterialCodeMats;
using NormeLin.Services.DataBase.MaterialCodes;
using ZalneBex.Default.Entities.Common.MaterialCodeMat;

namespace NormeLin.Services.DataBase.MaterialCodeMats;

public class MaterialCodeMatEntityMapper : Profile
{
    public MaterialCodeMatEntityMapper()
    {
        this.CreateMap<MaterialCodeMat, MaterialCodeMatEntity>();

        this.CreateMap<MaterialCodeMatEntity, MaterialCodeMat>();

        // ConvertUsing replaces member-by-member mapping, so the link's Id comes from
        // MaterialCodId. Data is built through context.Mapper, which reuses the entity-to-domain
        // map registered above.
        this.CreateMap<MaterialCodeMatEntity, MaterialCodeMatLink>()
        .ConvertUsing((source, dest, context) => new MaterialCodeMatLink
        {
            Action = DomainAction.None,
            Id = source.MaterialCodId,
            Data = context.Mapper.Map<MaterialCodeMat>(source),
            CreationDate = source.CreationDate,
            ModificationDate = source.ModificationDate,
            CreationUserId = source.CreationUserId,
            ModificationUserId = source.ModificationUserId
        });

        // The four audit fields are ignored, so mapping a link onto an existing entity leaves
        // those values unchanged. IncludeMembers fills the other members from Data, using the
        // domain-to-entity map.
        this.CreateMap<MaterialCodeMatLink, MaterialCodeMatEntity>()
        .ForMember(m => m.CreationDate, opt => opt.Ignore())
        .ForMember(m => m.ModificationDate, opt => opt.Ignore())
        .ForMember(m => m.CreationUserId, opt => opt.Ignore())
        .ForMember(m => m.ModificationUserId, opt => opt.Ignore())
        .IncludeMembers(m => m.Data);
    }
}
