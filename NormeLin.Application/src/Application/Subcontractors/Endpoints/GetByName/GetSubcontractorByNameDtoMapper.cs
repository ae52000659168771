/*
 * AutoMapper profile turning a supplier by-name lookup result into the subcontractor by-name
 * response DTO.
 */
using AutoMapper;
using NormeLin.Services.DataBase.Suppliers;

namespace NormeLin.Application.Subcontractors.Endpoints.GetByName;

public class GetSubcontractorByNameDtoMapper : Profile
{
  public GetSubcontractorByNameDtoMapper()
  {
    // IsSupplier is the negation of SameType; other members map by name.
    CreateMap<GetSupplierByNameResponse, NormeLin.HttpServices.Subcontractors.Endpoints.GetByName.GetSubcontractorByNameResponseDto>()
      .ForMember(m => m.IsSupplier, opt => opt.MapFrom(st => !st.SameType));
  }
}
