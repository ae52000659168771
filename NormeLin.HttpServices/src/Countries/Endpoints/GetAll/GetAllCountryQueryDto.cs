/*
 * An empty marker query, so only its CountryDto interface argument says which items are requested.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Countries.Dto;

namespace NormeLin.HttpServices.Countries.Endpoints.GetAll;

public sealed record GetAllCountryQueryDto : IGetItemsQuery<CountryDto>
{
}
