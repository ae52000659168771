/*
 * Pairs a country's Id with its new editable fields for the update base record.
 */
using NormeLin.HttpServices.Countries.Dto;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.UpdateById;

namespace NormeLin.HttpServices.Countries.Endpoints.Update;

public record UpdateCountryCommandDto(
    int Id,
    DataCountryDto Data
) : BaseIdUpdateCommandDto<CountryDto, DataCountryDto>(Id, Data)
{
    /// <summary>
    /// Defaults to Id 0 and an empty name.
    /// </summary>
    public UpdateCountryCommandDto() : this(0, new DataCountryDto())
    {
    }
}
