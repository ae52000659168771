/*
 * Registers the AutoMapper maps for treatment toolings: the expand-links enums in both directions,
 * and TreatmentToolingLink flattened onto TreatmentToolingDto through its Data, with ToolingId
 * read explicitly from Data.ToolingId.
 */
using AutoMapper;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.Services.DataBase.TreatmentToolings;
using NormeLin.TreatmentToolings;

namespace NormeLin.Application.Treatments.Mappers;

public class TreatmentToolingDtoMapper : Profile
{
    /// <summary>
    /// The TreatmentTooling to TreatmentToolingDto map must exist for IncludeMembers on the link
    /// map to resolve Data's members.
    /// </summary>
    public TreatmentToolingDtoMapper()
    {
        // With this set, a null source collection maps to null instead of an empty collection.
        AllowNullCollections = true;

        // ExpandLinks -> ExpandLinksDto
        CreateMap<TreatmentToolingLink.ExpandLinks, TreatmentToolingExpandLinksDto>()
            .ConvertUsing((src, ctx) => src.AsEnum<TreatmentToolingExpandLinksDto>());

        // ExpandLinksDto -> ExpandLinks
        CreateMap<TreatmentToolingExpandLinksDto, TreatmentToolingLink.ExpandLinks>()
            .ConvertUsing((src, ctx) => src.AsEnum<TreatmentToolingLink.ExpandLinks>());



        // TreatmentTooling -> TreatmentToolingDto
        _ = CreateMap<TreatmentTooling, TreatmentToolingDto>();

        // TreatmentToolingLink -> TreatmentToolingDto
        _ = CreateMap<TreatmentToolingLink, TreatmentToolingDto>()
            .ForMember(dto => dto.ToolingId, opt => opt.MapFrom(src => src.Data.ToolingId))
            .IncludeMembers(s => s.Data);
    }
}
