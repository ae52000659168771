/*
 * Wraps a country's editable fields in an add command whose base is keyed to CountryDto.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Countries.Dto;

namespace NormeLin.HttpServices.Countries.Endpoints.Add;

public sealed record AddCountryCommandDto(
    DataCountryDto Data
) : BaseAddCommandDto<CountryDto, DataCountryDto>(Data)
{
    /// <summary>
    /// Defaults to an empty name.
    /// </summary>
    public AddCountryCommandDto() : this(new DataCountryDto())
    {
    }
}
