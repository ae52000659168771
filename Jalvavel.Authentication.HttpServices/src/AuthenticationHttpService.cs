/*
 * Sends typed queries to the authentication backend for the current user and turns the HTTP
 * response into a typed Result. Each call builds a JSON request with a bearer token from the user
 * context, passes it to the injected HTTP service, and then checks for a null response, not found,
 * failure and success, in that order.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using ObvaTec.Enums;

namespace Jalvavel.Authentication.HttpServices
{
    /// <summary>
    /// Provides methods for communicating with the authentication endpoint.
    /// </summary>
    /// <remarks>AuthenticationHttpService implements IApplicationHttpService, tailoring its functionality
    /// to meet the specific requirements of the authentication endpoint.</remarks>
    public class AuthenticationHttpService(IHttpService httpService, IUserContext userContext) : IApplicationHttpService
    {
        private readonly IHttpService _httpService = httpService ?? throw new ArgumentNullException(nameof(httpService));
        private readonly IUserContext _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));

        public async Task<Result<TResult>> SendAsync<TQuery, TResult>(
            HttpMethodType httpMethodType,
            string url,
            TQuery query,
            CancellationToken cancellationToken) where TQuery : notnull
        {
            // The token is read from the user context on every call, so each request carries
            // whatever token the context holds at that moment.
            var request = new HttpRequestDto(httpMethodType, BackendApplication.Authentication, url, ContentType.Json, query, AuthenticationType.Bearer, _userContext.Token);

            var response = await _httpService.SendAsync<TQuery, TResult>(request, cancellationToken);
            if (response is null)
                return Task.FromResult(Result.Failure<TResult>(HttpService.NullResponse())).Result;

            // Not found is checked before the general failure test, so a not-found response that
            // also counts as a failure is still reported as not found.
            if (response.IsNotFound)
                return Task.FromResult(Result.NotFound<TResult>(response.Error)).Result;

            if (response.IsFailure)
                return Task.FromResult(Result.Failure<TResult>(response.Error)).Result;

            // Success needs a non-null value whose Result is a TResult; a success with a payload
            // of another type falls through to the invalid-response failure.
            if (response.IsSuccess && response.Value is not null && response.Value.Result is TResult responeResult)
                return Task.FromResult(Result.Success(responeResult)).Result;

            // The full name of the expected type goes into the error to show which result type was
            // missing.
            return Task.FromResult(Result.Failure<TResult>(HttpService.InvalidResponse(typeof(TResult).FullName))).Result;
        }
    }
}
