/*
 * Copies address objects into address DTOs field by field, singly or across a sequence whose
 * elements each go through the single-item ToDto.
 */
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;

namespace Jalvavel.Logic.Mappers.Base
{
  internal static class AddressMapper
  {
    internal static IAddressDto ToDto(this IAddress address)
    {
      // Null input yields null rather than an exception.
      IAddressDto result = null;
      if (address != null)
      {
        result = new AddressDto
        {
          Id = address.Id,
          Address1 = address.Address1,
          Address2 = address.Address2,
          ZipCode = address.ZipCode,
          City = address.City,
          State = address.State,
          CountryId = address.CountryId,
          CountryName = address.CountryName,
          Email = address.Email,
          Phone = address.Phone,
          Fax = address.Fax,
          Contact = address.Contact,
          CompanyId = address.CompanyId,
          Label = address.Label,
          Scope = address.Scope
        };
      }
      return result;
    }
    internal static List<IAddressDto> ToDtoList(this IEnumerable<IAddress> addressList)
    {
      List<IAddressDto> result = null;
      if (addressList != null)
      {
        // An empty sequence yields null, not an empty list, so callers must check for null in both
        // cases; a null element becomes a null entry.
        if (addressList.Any())
        {
          result = new List<IAddressDto>();
          foreach (var address in addressList)
          {
            // Results keep the input's enumeration order.
            result.Add(address.ToDto());
          }
        }
      }
      return result;
    }

  }
}
