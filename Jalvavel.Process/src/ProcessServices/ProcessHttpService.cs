/*
 * Sends a query to the Process backend through an injected HTTP service, using the current user's
 * bearer token, and turns the reply into a Result. The constructor rejects null dependencies.
 * DispatchAllAsync then builds a JSON request, awaits the send and checks the reply in a fixed
 * order: null, not found, failure, then success with a value whose inner Result is a TResponse.
 * Every other outcome becomes an invalid-response failure that names TResponse.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.Context;
using ObvaTec.Enums;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Process.ProcessServices
{
    public class ProcessHttpService
    {
        private readonly IHttpService _http;
        private readonly IUserContext _userContext;

        public ProcessHttpService(IHttpService httpService, IUserContext userContext)
        {
            _http = httpService ?? throw new ArgumentNullException(nameof(httpService));
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
        }

        public async Task<Result<TResponse>> DispatchAllAsync<TQuery, TResponse>(HttpMethodType httpMethodType, string url, TQuery query, CancellationToken cancellationToken = default)
        {
            // The token is read from the user context on every call.
            var request = new HttpRequestDto(
                httpMethodType,
                BackendApplication.Process,
                url,
                ContentType.Json,
                query,
                AuthenticationType.Bearer,
                _userContext.Token,
                null);
            var response = await _http.SendAsync<TQuery, TResponse>(request, cancellationToken);
            if (response == null)
            {
                return await Task.FromResult(Result.Failure<TResponse>(HttpService.NullResponse()));
            }
            // Not found is tested before the general failure flag, so a reply flagged both ways
            // stays a NotFound result.
            if (response.IsNotFound)
            {
                return await Task.FromResult(Result.NotFound<TResponse>(response.Error));
            }
            if (response.IsFailure)
            {
                return await Task.FromResult(Result.Failure<TResponse>(response.Error));
            }
            if (response.IsSuccess && response.Value != null)
            {
                var value = response.Value.Result;
                // A success whose payload is null or of another type falls through to the
                // invalid-response failure.
                if (value is TResponse typed)
                {
                    return await Task.FromResult(Result.Success<TResponse>(typed));
                }
            }
            return await Task.FromResult(Result.Failure<TResponse>(HttpService.InvalidResponse(typeof(TResponse).FullName)));
        }
    }
}
