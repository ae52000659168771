/*
 * Turns country objects into DTOs singly, as a list or as a dictionary keyed by Id, and turns a
 * save DTO into a save object. The list and dictionary forms call the single-item ToDto for each
 * element.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;

namespace Jalvavel.Logic.Mappers.Base
{
  internal static class CountryMapper
  {
    internal static ICountryDto ToDto(this ICountry country)
    {
      CountryDto result = null;
      if (country != null)
      {
        result = new CountryDto
        {
          Id = country.Id,
          Name = country.Name
        };
      }
      return result;
    }

    internal static List<ICountryDto> ToDto(this List<ICountry> countryList)
    {
      List<ICountryDto> result = null;
      // Null or empty input returns null rather than an empty list; null elements map to null
      // entries.
      if (countryList != null)
      {
        if (countryList.Count > 0)
        {
          result = new List<ICountryDto>();
          foreach (var country in countryList)
          {
            result.Add(country.ToDto());
          }
        }
      }
      return result;
    }

    internal static Dictionary<int, ICountryDto> ToDtoDictionary(this List<ICountry> countryList)
    {
      Dictionary<int, ICountryDto> result = null;
      if (countryList != null)
      {
        // Null for empty input as well. Dictionary.Add throws ArgumentException when two countries
        // share an Id, and a null element throws when its Id is read.
        if (countryList.Count > 0)
        {
          result = new Dictionary<int, ICountryDto>();
          foreach (var country in countryList)
          {
            result.Add(country.Id, country.ToDto());
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Copies only Id and Name; null input returns null.
    /// </summary>
    internal static ICountrySave ToSavePoco(this ICountrySaveDto countryDto)
    {
      ICountrySave result = null;
      if (countryDto != null)
      {
        result = new CountrySave()
        {
          Id = countryDto.Id,
          Name = countryDto.Name
        };
      }

      return result;
    }

  }
}
