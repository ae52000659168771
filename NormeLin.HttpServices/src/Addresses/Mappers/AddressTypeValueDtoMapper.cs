/*
 * Adds nothing to DefaultEnumMapper, bound here to AddressTypeValueDto and AddressTypeValue.
 */
using NormeLin.HttpServices.Addresses.Dto;
using NormeLin.Lib.Enums;

namespace NormeLin.HttpServices.Addresses.Mappers;

public class AddressTypeValueDtoMapper : DefaultEnumMapper<AddressTypeValueDto, AddressTypeValue>
{
}
