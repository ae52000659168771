/*
 * Maps supplier tooling records and links to subcontractor tooling DTOs, renaming SupplierId to
 * SubcontractorId, and converts the expand-link enums both ways with AsEnum.
 */
using AutoMapper;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.Services.DataBase.SupplierToolings;

namespace NormeLin.Application.Subcontractors.Mappers;

public class SubcontractorToolingDtoMapper : Profile
{
  public SubcontractorToolingDtoMapper()
  {
    // Null source collections stay null rather than becoming empty.
    AllowNullCollections = true;

    CreateMap<SupplierToolingLink.ExpandLinks, SubcontractorToolingExpandLinksDto>().ConvertUsing((src, ctx) => src.AsEnum<SubcontractorToolingExpandLinksDto>());
    CreateMap<SubcontractorToolingExpandLinksDto, SupplierToolingLink.ExpandLinks>().ConvertUsing((src, ctx) => src.AsEnum<SupplierToolingLink.ExpandLinks>());


    CreateMap<NormeLin.SupplierToolings.SupplierTooling, SubcontractorToolingDto>()
      .ForMember(m => m.SubcontractorId, opt => opt.MapFrom(st => st.SupplierId));

    // IncludeMembers fills the remaining DTO members from Data, using a map from Data's type to
    // SubcontractorToolingDto.
    CreateMap<SupplierToolingLink, SubcontractorToolingDto>()
      .ForMember(m => m.ToolingId, opt => opt.MapFrom(st => st.Data.ToolingId))
      .IncludeMembers(st => st.Data);
  }
}
