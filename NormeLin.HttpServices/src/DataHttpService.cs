/*
 * Sends requests to the data backend through an injected HTTP service, with the current user's
 * token as a bearer credential, and turns each response into a Result. CallEndpoint builds the
 * request and maps each kind of bad response to its own failure. GetByIdsAsync adds optional query
 * parameters, sends the ids through CallEndpoint and keys the returned items by id.
 */
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.Context;
using ObvaTec.Enums;
using Microsoft.AspNetCore.WebUtilities;

namespace NormeLin.HttpServices;

public class DataHttpService
    : IApplicationHttpService
{
    /// <summary>
    /// The route prefix of the data backend's API, under its base address.
    /// </summary>
    protected const string ApiData = "api/Data";

    private readonly IHttpService httpService;
    private readonly IUserContext userContext;

    public DataHttpService(
        IHttpService httpService,
        IUserContext userContext)
    {

        ArgumentNullException.ThrowIfNull(httpService);
        this.httpService = httpService;
        ArgumentNullException.ThrowIfNull(userContext);
        this.userContext = userContext;

    }

    public async Task<Result<TRes>> CallEndpoint<TReq, TRes>(
        HttpMethodType httpMethodType,
        string url,
        TReq query,
        CancellationToken cancellationToken)
    {
        // The token is read at each call, so every request carries whatever token the user context
        // holds at that moment, and the query travels as the JSON body.
        var request = new HttpRequestDto(
            httpMethodType,
            BackendApplication.Data,
            url,
            ContentType.Json,
            query,
            AuthenticationType.Bearer,
            userContext.Token,
            null);


        var response =
            await httpService.SendAsync<TReq, TRes>(
                request,
                cancellationToken);

        // The checks run in order, so a not-found response becomes a NotFound result even if it
        // also counts as a failure.
        if (response == null)
            return Result.Failure<TRes>(HttpService.NullResponse());

        if (response.IsNotFound)
            return Result.NotFound<TRes>(response.Error);

        if (response.IsFailure)
            return Result.Failure<TRes>(response.Error);

        // The type pattern also fails when Result is null, so a null payload is reported as an
        // invalid response.
        if (!response.IsSuccess || response.Value == null || response.Value.Result is not TRes typedResult)
            return Result.Failure<TRes>(HttpService.InvalidResponse(typeof(TRes).FullName));

        return Result.Success(typedResult);
    }

    public async Task<Result<IReadOnlyDictionary<int, TDto>>> GetByIdsAsync<TDto>(
        string baseUrl,
        IEnumerable<int> ids,
        Func<TDto, int> getId,
        Dictionary<string, string>? queryParams = null,
        CancellationToken cancellationToken = default)
    {
        // When queryParams is null, the URL is used unchanged.
        var url = queryParams != null
            ? QueryHelpers.AddQueryString(baseUrl, queryParams)
            : baseUrl;

        var result =
            await CallEndpoint<
                IEnumerable<int>,
                ItemsResponseDto<TDto>
            >(HttpMethodType.Get, url, ids, cancellationToken);

        // ToDictionary throws if getId yields the same id for two items.
        return result.ToResult<ItemsResponseDto<TDto>, IReadOnlyDictionary<int, TDto>>(response =>
            response.Items?.ToDictionary(getId, x => x)
        );
    }
}
