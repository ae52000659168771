/*
 * Registers the AutoMapper maps between treatment domain objects, their database links and HTTP
 * DTOs, including the expand-links enums converted in both directions through AsEnum. The
 * TreatmentLink maps are built on top of the plain Treatment maps, so those must stay registered.
 */
using AutoMapper;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.GetAll;
using NormeLin.HttpServices.Treatments.Endpoints.GetById;
using NormeLin.HttpServices.Treatments.Endpoints.GetByIds;
using NormeLin.HttpServices.Treatments.Endpoints.Update;
using NormeLin.Services.DataBase.Treatments;
using NormeLin.Treatments;

namespace NormeLin.Application.Treatments.Mappers;

public class TreatmentDtoMapper : Profile
{
    /// <summary>
    /// The ReverseMap on Treatment to DataTreatmentDto supplies the DataTreatmentDto to Treatment
    /// map that fills TreatmentLink.Data, and IncludeMembers flattens TreatmentLink.Data onto
    /// TreatmentDto through the Treatment to TreatmentDto map, so removing either Treatment map
    /// breaks a link map.
    /// </summary>
    public TreatmentDtoMapper()
    {
        // ExpandLinks -> ExpandLinksDto
        CreateMap<TreatmentLink.ExpandLinks, TreatmentExpandLinksDto>()
            .ConvertUsing((src, ctx) => src.AsEnum<TreatmentExpandLinksDto>());

        // ExpandLinksDto -> ExpandLinks
        CreateMap<TreatmentExpandLinksDto, TreatmentLink.ExpandLinks>()
            .ConvertUsing((src, ctx) => src.AsEnum<TreatmentLink.ExpandLinks>());

        // =============== DataTreatment Mappers ===============

        // Treatment <-> DataTreatmentDto
        CreateMap<Treatment, DataTreatmentDto>().ReverseMap();

        // DataTreatmentDto -> TreatmentLink
        CreateMap<DataTreatmentDto, TreatmentLink>()
            .ForMember(link => link.Data, opt => opt.MapFrom(src => src));

        // =============== Treatment Mappers ===============

        // Treatment -> TreatmentDto
        CreateMap<Treatment, TreatmentDto>().ReverseMap();

        // TreatmentLink -> TreatmentDto
        CreateMap<TreatmentLink, TreatmentDto>()
            .IncludeMembers(s => s.Data);
    }
}
