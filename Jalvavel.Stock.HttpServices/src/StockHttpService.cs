/*
 * Wraps an IHttpService so callers can reach the stock back end with a JSON body and the current
 * user's bearer token. The reply is then turned into a Result of the expected type. A missing
 * reply, a not-found reply, a failed reply and a reply with a body of the wrong type are each
 * reported as a different Result.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using ObvaTec.Enums;

namespace Jalvavel.Stock.HttpServices;

public class StockHttpService
{
    private readonly IHttpService _httpService;
    private readonly IUserContext _userContext;

    public StockHttpService(IHttpService httpService, IUserContext userContext)
    {
        _httpService = httpService ?? throw new ArgumentNullException(nameof(httpService));
        _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
    }

    /// <summary>
    /// Sends the call to the stock back end with the current user's bearer token.
    /// </summary>
    public async Task<Result<T1>> CallEndpoint<T0, T1>(HttpMethodType httpMethodType, string url, T0 query,
        CancellationToken cancellationToken)
    {
        // The token is read from the user context on every call, so each request carries whatever
        // token that context holds at that moment.
        var request = new HttpRequestDto(
            httpMethodType,
            BackendApplication.Stock,
            url,
            ContentType.Json,
            query,
            AuthenticationType.Bearer,
            _userContext.Token,
            null);

        var result = await _httpService.SendAsync<T0, T1>(request, cancellationToken);

        if (result is null)
        {
            return Result.Failure<T1>(HttpService.NullResponse());
        }

        // Not-found is tested before failure, so such a reply yields Result.NotFound even if it
        // also counts as failed.
        if (result.IsNotFound)
        {
            return Result.NotFound<T1>(result.Error);
        }

        if (result.IsFailure)
        {
            return Result.Failure<T1>(result.Error);
        }

        // The type pattern also rejects a null Result, so a success with an empty body falls
        // through to the invalid-response failure.
        if (result.IsSuccess &&
            result.Value is not null &&
            result.Value.Result is T1 value)
        {
            return Result.Success<T1>(value);
        }

        // The error names the full type name of T1, for example System.Int32 when an integer was
        // expected.
        return Result.Failure<T1>(HttpService.InvalidResponse(typeof(T1).FullName!));
    }
}
