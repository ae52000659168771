/*
 * AutoMapper profile mapping GenericTest to EntityDto, with members matched by name.
 */
using AutoMapper;
using NormeLin.Application.Tests.Dto;
using NormeLin.Services.DataBase.Tests;

namespace NormeLin.Application.Tests.Endpoints.GetAll;

public class GetAllEntitiesMapper : Profile
{
  public GetAllEntitiesMapper()
  {
    CreateMap<GenericTest, EntityDto>();
  }
}
