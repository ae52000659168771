/*
 * Calls a remote countries API, one HTTP request per method, through the inherited CallEndpoint.
 * Each method picks the verb and the path under "countries", chooses the payload type, and returns
 * the typed response wrapped in a Result. Id-bearing requests put the Id in the path; Add and
 * Update send only the command's Data as the payload.
 */
using MediatR;
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Countries.Dto;
using NormeLin.HttpServices.Countries.Endpoints.Add;
using NormeLin.HttpServices.Countries.Endpoints.Delete;
using NormeLin.HttpServices.Countries.Endpoints.GetAll;
using NormeLin.HttpServices.Countries.Endpoints.GetById;
using NormeLin.HttpServices.Countries.Endpoints.GetTemplate;
using NormeLin.HttpServices.Countries.Endpoints.Update;
using ObvaTec.Enums;

namespace NormeLin.HttpServices.Countries;

public class CountryHttpService : DataHttpService, ICountryHttpService
{
    /// <summary>
    /// The HTTP service and user context go straight to the base class; this class keeps no state
    /// of its own.
    /// </summary>
    public CountryHttpService(IHttpService httpService, IUserContext userContext) : base(
        httpService, userContext)
    {
    }

    public Task<Result<ItemsResponseDto<CountryDto>>> GetAll(GetAllCountryQueryDto query,
        CancellationToken cancellationToken)
    {
        return CallEndpoint<GetAllCountryQueryDto, ItemsResponseDto<CountryDto>>(HttpMethodType.Get,
            "countries",
            query, cancellationToken);
    }

    public Task<Result<CountryDto>> GetById(GetCountryByIdQueryDto query, CancellationToken cancellationToken)
    {
        // The Id is placed in the path, yet the whole query object still goes along as the
        // payload.
        return CallEndpoint<GetCountryByIdQueryDto, CountryDto>(HttpMethodType.Get, $"countries/{query.Id}",
            query, cancellationToken);
    }

    public Task<Result<TemplateResponseDto<DataCountryDto>>> GetTemplate(GetCountryTemplateQueryDto query,
        CancellationToken cancellationToken)
    {
        // Uses the fixed path "countries/template" rather than an Id segment.
        return CallEndpoint<GetCountryTemplateQueryDto, TemplateResponseDto<DataCountryDto>>(HttpMethodType.Get,
            "countries/template", query, cancellationToken);
    }

    public Task<Result<CountryDto>> Update(UpdateCountryCommandDto command, CancellationToken cancellationToken)
    {
        // Only command.Data is sent, typed as DataCountryDto; command.Id travels only in the
        // route.
        return CallEndpoint<DataCountryDto, CountryDto>(HttpMethodType.Put, $"countries/{command.Id}",
            command.Data,
            cancellationToken);
    }

    public Task<Result<CountryDto>> Add(AddCountryCommandDto command, CancellationToken cancellationToken)
    {
        // Same payload type as Update, but POSTed to the collection path with no Id.
        return CallEndpoint<DataCountryDto, CountryDto>(HttpMethodType.Post, "countries", command.Data,
            cancellationToken);
    }

    public Task<Result<DeleteResponseDto>> Delete(DeleteCountryCommandDto command, CancellationToken cancellationToken)
    {
        // Passes the whole command as the payload, unlike Update and Add, which send only Data.
        return CallEndpoint<DeleteCountryCommandDto, DeleteResponseDto>(HttpMethodType.Delete,
            $"countries/{command.Id}",
            command,
            cancellationToken);
    }
}
