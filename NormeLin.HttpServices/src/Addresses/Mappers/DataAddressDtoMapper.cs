/*
 * AutoMapper profile with a one-way map from DataAddressDto to Address, matching members by
 * convention.
 */
using NormeLin.Addresses;
using NormeLin.HttpServices.Addresses.Dto;
using AutoMapper;

namespace NormeLin.HttpServices.Addresses.Mappers;

public class DataAddressDtoMapper : Profile
{
  public DataAddressDtoMapper()
  {
    CreateMap<DataAddressDto, Address>();
  }
}
