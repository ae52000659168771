/*
 * Registers AutoMapper maps between MaterialCode, its MaterialCodeEntity row and the
 * MaterialCodeLink wrapper. Reading an entity yields a link with action None, the entity's id and
 * audit fields, and Data mapped from that same entity. Writing a link fills the entity from Data
 * only.
 */
using AutoMapper;
using NormeLin.Lib.Enums;
using NormeLin.MaterialCodes;
using ZalneBex.Default.Entities.Common.MaterialCode;

namespace NormeLin.Services.DataBase.MaterialCodes;

public class MaterialCodeEntityMapper : Profile
{
    public MaterialCodeEntityMapper()
    {
        CreateMap<MaterialCode, MaterialCodeEntity>();
        CreateMap<MaterialCodeEntity, MaterialCode>();
        // Data reuses the entity-to-MaterialCode map registered above, through the context's
        // mapper.
        CreateMap<MaterialCodeEntity, MaterialCodeLink>()
            .ConvertUsing((source, dest, context) => new MaterialCodeLink
            {
                Action = DomainAction.None,
                Id = source.Id,
                Data = context.Mapper.Map<MaterialCode>(source),
                CreationDate = source.CreationDate
                , ModificationDate = source.ModificationDate
                , CreationUserId = source.CreationUserId
                , ModificationUserId = source.ModificationUserId
            });
        // Id and audit fields are ignored, so mapping onto an existing entity leaves them
        // unchanged; the remaining members come from Data.
        CreateMap<MaterialCodeLink, MaterialCodeEntity>()
            .ForMember(opt => opt.Id, x => x.Ignore())
            .ForMember(opt => opt.CreationDate, x => x.Ignore())
            .ForMember(opt => opt.ModificationDate, x => x.Ignore())
            .ForMember(opt => opt.CreationUserId, x => x.Ignore())
            .ForMember(opt => opt.ModificationUserId, x => x.Ignore())
            .IncludeMembers(x => x.Data);
    }
}
