/*
 * Configures AutoMapper conversions between supplier records and the subcontractor HTTP DTOs in
 * both directions. Outbound, a SupplierLink is flattened into a SubcontractorDto by pulling in its
 * Data members and its related lists. Inbound, a DataSubcontractorDto fills both the Supplier and
 * the SupplierLink that wraps it.
 */
using AutoMapper;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.Suppliers;
using NormeLin.Services.DataBase.SupplierToolings;
using NormeLin.Suppliers;
using SupplierAdditionalPropertiesDto = NormeLin.HttpServices.Subcontractors.Dto.SubcontractorAdditionalPropertiesDto;
using SupplierExpandLinksDto = NormeLin.HttpServices.Subcontractors.Dto.SubcontractorExpandLinksDto;

namespace NormeLin.Application.Subcontractors.Mappers;

public class SubcontractorDtoMapper : Profile
{
   public SubcontractorDtoMapper()
   {
      // Null source collections stay null in the result instead of becoming empty lists.
      AllowNullCollections = true;

      // The two enum pairs are converted through AsEnum in each direction.
      CreateMap<SupplierLink.AdditionalProperties, SupplierAdditionalPropertiesDto>().ConvertUsing((src, _) => src.AsEnum<SupplierAdditionalPropertiesDto>());
      CreateMap<SupplierAdditionalPropertiesDto, SupplierLink.AdditionalProperties>().ConvertUsing((src, _) => src.AsEnum<SupplierLink.AdditionalProperties>());

      CreateMap<SupplierLink.ExpandLinks, SupplierExpandLinksDto>().ConvertUsing((src, _) => src.AsEnum<SupplierExpandLinksDto>());
      CreateMap<SupplierExpandLinksDto, SupplierLink.ExpandLinks>().ConvertUsing((src, _) => src.AsEnum<SupplierLink.ExpandLinks>());

      // IncludeMembers on the SupplierLink map relies on this map to copy Data's members onto the
      // DTO.
      CreateMap<Supplier, SubcontractorDto>();

      CreateMap<SupplierLink, SubcontractorDto>()
         .IncludeMembers(x => x.Data)
         .ForMember(x => x.Addresses, opt => opt.MapFrom(src => src.SupplierAddressList))
         .ForMember(x => x.Contacts, opt => opt.MapFrom(src => src.ContactList))
         .ForMember(x => x.Toolings, opt => opt.MapFrom(src => src.SupplierToolingList))
         .ForMember(x => x.Companies, opt => opt.MapFrom(src => src.SupplierCompanyList))
         .ForMember(x => x.AdditionalProperties, opt => opt.MapFrom(src => src.GetAllAdditionalProperties()));

      // Every supplier built from this DTO gets the Subcontractor type, whatever the input holds.
      CreateMap<DataSubcontractorDto, Supplier>()
         .ForMember(x => x.SupplierType, opt => opt.MapFrom(_ => SupplierType.Subcontractor));

      // Data is built from the same source through the map above, so it gets the Subcontractor
      // type too. Toolings and companies come in only as id lists, while the outbound map copies
      // the full lists.
      CreateMap<DataSubcontractorDto, SupplierLink>()
         .ForMember(x => x.Data, opt => opt.MapFrom(src => src))
         .ForMember(x => x.SupplierAddressList, opt => opt.MapFrom(src => src.Addresses))
         .ForMember(x => x.ContactList, opt => opt.MapFrom(src => src.Contacts))
         .ForMember(x => x.ToolingIdList, opt => opt.MapFrom(src => src.ToolingIds))
         .ForMember(x => x.CompanyIdList, opt => opt.MapFrom(src => src.CompanyIds));
   }
}
