/*
 * Turns treatment queries and commands into HTTP calls through the CallEndpoint and GetByIdsAsync
 * helpers inherited from DataHttpService. Reads build their query strings from the query DTO's
 * properties, using nameof for the parameter keys. Add and Update send only the command's Data
 * payload, and Update and Delete append the id to the route. Each method returns the base helper's
 * Result as is.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.Add;
using NormeLin.HttpServices.Treatments.Endpoints.Delete;
using NormeLin.HttpServices.Treatments.Endpoints.GetAll;
using NormeLin.HttpServices.Treatments.Endpoints.GetById;
using NormeLin.HttpServices.Treatments.Endpoints.GetByIds;
using NormeLin.HttpServices.Treatments.Endpoints.Update;
using GarteVia.Core.Context;
using ObvaTec.Enums;

namespace NormeLin.HttpServices.Treatments;

public class TreatmentHttpService(IHttpService httpService, IUserContext userContext) : DataHttpService(httpService, userContext), ITreatmentHttpService
{
    /// <summary>
    /// The query is passed as the request argument as well as being encoded in the URL; a null
    /// expand-link value interpolates as an empty string, giving a parameter such as
    /// "TreatmentExpandLinks=".
    /// </summary>
    public async Task<Result<ItemsResponseDto<TreatmentDto>>> GetAll(GetAllTreatmentQueryDto query, CancellationToken cancellationToken = default)
        => await CallEndpoint<GetAllTreatmentQueryDto, ItemsResponseDto<TreatmentDto>>(
            HttpMethodType.Get, $"{Endpoints.GetAll.Endpoint.Name}?{nameof(query.TreatmentExpandLinks)}={query.TreatmentExpandLinks}&{nameof(query.TreatmentToolingExpandLinks)}={query.TreatmentToolingExpandLinks}", query, cancellationToken);

    public async Task<Result<TreatmentDto>> GetById(GetTreatmentByIdQueryDto query, CancellationToken cancellationToken = default)
        => await CallEndpoint<GetTreatmentByIdQueryDto, TreatmentDto>(
            HttpMethodType.Get, $"{Endpoints.GetById.Endpoint.Name}?{nameof(query.Id)}={query.Id}&{nameof(query.TreatmentExpandLinks)}={query.TreatmentExpandLinks}&{nameof(query.TreatmentToolingExpandLinks)}={query.TreatmentToolingExpandLinks}", query, cancellationToken);

    public async Task<Result<IReadOnlyDictionary<int, TreatmentDto>>> GetByIds(GetTreatmentByIdsQueryDto query, CancellationToken cancellationToken = default)
    {
        // The null-conditional ToString keeps a missing expand option as a null value here rather
        // than the text "null".
        var queryParameters = new Dictionary<string, string?>
        {
            { nameof(query.TreatmentExpandLinks), query.TreatmentExpandLinks?.ToString() },
            { nameof(query.TreatmentToolingExpandLinks), query.TreatmentToolingExpandLinks?.ToString() }
        };

        // The selector treatment => treatment.Id decides which key each returned treatment gets in
        // the resulting dictionary.
        return await GetByIdsAsync<TreatmentDto>(GetByIdsQueryParameter.Endpoint.Name, query.Ids, treatment => treatment.Id, queryParameters, cancellationToken);
    }

    public async Task<Result<TreatmentDto>> Add(AddTreatmentCommandDto command, CancellationToken cancellationToken = default)
        => await CallEndpoint<DataTreatmentDto, TreatmentDto>(
            HttpMethodType.Post, $"{Endpoints.Add.Endpoint.Name}", command.Data, cancellationToken);

    /// <summary>
    /// The id is appended straight after the endpoint name with no separator added here.
    /// </summary>
    public async Task<Result<TreatmentDto>> Update(UpdateTreatmentCommandDto command, CancellationToken cancellationToken = default)
        => await CallEndpoint<DataTreatmentDto, TreatmentDto>(
            HttpMethodType.Put, $"{Endpoints.Update.Endpoint.Name}{command.Id}", command.Data, cancellationToken);

    /// <summary>
    /// Unlike Add and Update, Delete sends the whole command object rather than a Data payload.
    /// </summary>
    public async Task<Result<DeleteResponseDto>> Delete(DeleteTreatmentCommandDto command, CancellationToken cancellationToken = default)
        => await CallEndpoint<DeleteTreatmentCommandDto, DeleteResponseDto>(
            HttpMethodType.Delete, $"{Endpoints.Delete.Endpoint.Name}{command.Id}", command, cancellationToken);
}
