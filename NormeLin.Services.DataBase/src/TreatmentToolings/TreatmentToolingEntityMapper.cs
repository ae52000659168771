/*
 * Registers AutoMapper maps between the TreatmentTooling domain object, its database entity and
 * the TreatmentToolingLink wrapper. Reading an entity builds a link that holds the entity mapped
 * back as Data, plus its Tooling as a nested link. Writing a link fills the entity from Data.
 */
using AutoMapper;
using NormeLin.Services.DataBase.Toolings;
using NormeLin.TreatmentToolings;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Default.Entities.Common.TreatmentTooling;

namespace NormeLin.Services.DataBase.TreatmentToolings;

public class TreatmentToolingEntityMapper : Profile
{
    public TreatmentToolingEntityMapper()
    {
        CreateMap<TreatmentTooling, TreatmentToolingEntity>();
        CreateMap<TreatmentToolingEntity, TreatmentTooling>();


        // The nested maps go through context.Mapper, so they use this same configuration.
        CreateMap<TreatmentToolingEntity, TreatmentToolingLink>().ConvertUsing((source, dest, context) => new TreatmentToolingLink
        {
            Action = DomainAction.None,
            Id = source.ToolingId,
            Data = context.Mapper.Map<TreatmentTooling>(source),
            CreationDate = source.CreationDate,
            ModificationDate = source.ModificationDate,
            CreationUserId = source.CreationUserId,
            ModificationUserId = source.ModificationUserId,
            Tooling = context.Mapper.Map<ToolingLink>(source.Tooling),
        });

        // The audit fields are ignored, so a link never overwrites them on the entity;
        // IncludeMembers takes the other values from Data.
        CreateMap<TreatmentToolingLink, TreatmentToolingEntity>()
            .ForMember(i => i.CreationDate, opt => opt.Ignore())
            .ForMember(i => i.ModificationDate, opt => opt.Ignore())
            .ForMember(i => i.CreationUserId, opt => opt.Ignore())
            .ForMember(i => i.ModificationUserId, opt => opt.Ignore())
            .IncludeMembers(i => i.Data);
    }
}
