using AutoMapper;
using ZalneBex.Default.Entities.Common.Treatment;

using Data = NormeLin;

namespace NormeLin.Services.DataBase.Treatments;

public class TreatmentEntityMapper : Profile
{
    public TreatmentEntityMapper()
    {
        CreateMap<Data.Treatments.Treatment, TreatmentEntity>();
        CreateMap<TreatmentEntity, Data.Treatments.Treatment>();
        
        // The link wraps the mapped domain object with the stored key and audit columns (as the
        // location mapper's); expanded toolings and tooling ids are never filled by this conversion.
        CreateMap<TreatmentEntity, TreatmentLink>()
            .ConvertUsing((src, _, context) => new TreatmentLink
            {
                Action = DomainAction.Unchanged,
                Id = src.Id,
                Data = context.Mapper.Map<Data.Treatments.Treatment>(src),
                CreationDate = src.CreationDate,
                ModificationDate = src.ModificationDate,
                CreationUserId = src.CreationUserId,
                ModificationUserId = src.ModificationUserId
            });

        // Audit fields and the key are ignored so mapping a link back onto a tracked row keeps its
        // stored id, creation and modification values; the rest comes from Data.
        CreateMap<TreatmentLink, TreatmentEntity>()
            .ForMember(e => e.Id, opt => opt.Ignore())
            .ForMember(e => e.CreationDate, opt => opt.Ignore())
            .ForMember(e => e.ModificationDate, opt => opt.Ignore())
            .ForMember(e => e.CreationUserId, opt => opt.Ignore())
            .ForMember(e => e.ModificationUserId, opt => opt.Ignore())
            .IncludeMembers(e => e.Data);
    }
}
