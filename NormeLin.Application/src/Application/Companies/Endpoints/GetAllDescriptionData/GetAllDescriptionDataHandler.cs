/*
 * Supplies company description data to the generic description-data handler. The override asks the
 * company database service for the query's ids, then turns each returned entry into a
 * CompanyDescriptionDataDto under the same key.
 */
using AutoMapper;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Companies.Dto;
using NormeLin.HttpServices.Companies.Endpoints.GetAllDescriptionData;
using NormeLin.Services.DataBase.Companies;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetAllDescriptionData;

namespace NormeLin.Application.Companies.Endpoints.GetAllDescriptionData;

public class GetAllDescriptionDataHandler : GetAllDescriptionDataHandler<GetAllDescriptionDataQueryDto, CompanyDescriptionDataDto, IDbCompanyService>
{
    public GetAllDescriptionDataHandler(ILogger<GetAllDescriptionDataHandler<GetAllDescriptionDataQueryDto, CompanyDescriptionDataDto, IDbCompanyService>> logger, IMapper mapper, IDbCompanyService service)
        : base(logger, mapper, service)
    {
    }

    /// <summary>
    /// The base's Handle answers the items built here: the company description data, keyed by company id.
    /// </summary>
    protected override async Task<Result<IReadOnlyDictionary<int, CompanyDescriptionDataDto>>> GetEntityItems(GetAllDescriptionDataQueryDto query, CancellationToken cancellationToken)
    {
        var companyDescriptionsResult = await DbService.GetAllDescriptionData(query.Ids, cancellationToken);
        // The lambda converts the service's items, passed in as i, into the DTO map.
        var resultItems = companyDescriptionsResult.ToResult(i =>
        {
            var items = new Dictionary<int, CompanyDescriptionDataDto>();
            foreach (var item in i)
            {
                // Dictionary.Add throws on a repeated key, so the service's keys must be unique;
                // only Name and Description are copied.
                items.Add(item.Key, new CompanyDescriptionDataDto(item.Value.Name, item.Value.Description));
            }

            // The cast makes the lambda return IReadOnlyDictionary, so ToResult yields the Result
            // type this method declares rather than one over ReadOnlyDictionary.
            return (IReadOnlyDictionary<int, CompanyDescriptionDataDto>)items.AsReadOnly();
        });

        return resultItems;
    }
}
