/*
 * An empty marker query for a country template, typed to the editable DataCountryDto rather than
 * CountryDto.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Countries.Dto;

namespace NormeLin.HttpServices.Countries.Endpoints.GetTemplate;

public sealed record GetCountryTemplateQueryDto : ITemplateQuery<DataCountryDto>
{
}
