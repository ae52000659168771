/*
 * Asks for one country by integer Id, with the base record typed to CountryDto.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Countries.Dto;

namespace NormeLin.HttpServices.Countries.Endpoints.GetById;

public sealed record GetCountryByIdQueryDto(
    int Id
) : BaseGetByIdQueryDto<CountryDto>(Id)
{
    /// <summary>
    /// Id defaults to 0.
    /// </summary>
    public GetCountryByIdQueryDto() : this(0)
    {
    }
}
