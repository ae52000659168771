/*
 * Sends requests to the Cad backend through an injected HTTP service and turns each response into
 * a typed Result. The constructor rejects null dependencies. The private Execute helper builds a
 * JSON request that carries the current user's bearer token, awaits the send, and then checks the
 * outcome in a fixed order: a null response, not found, failure, and finally success.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.Services.Http;
using ObvaTec.Enums;

namespace Jalvavel.Cad.HttpServices
{
    public class CadHttpService : IApplicationHttpService
    {
        private readonly IHttpService httpService;
        private readonly IUserContext userContext;

        public CadHttpService(IHttpService httpService, IUserContext userContext)
        {
            this.httpService = httpService ?? throw new ArgumentNullException(nameof(httpService));
            this.userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
        }

        private async Task<Result<T1>> Execute<T0, T1>(HttpMethodType httpMethodType, string url, T0 query, CancellationToken cancellationToken)
        {
            var request = new HttpRequestDto(httpMethodType, BackendApplication.Cad, url,
                ContentType: ContentType.Json,
                query,
                AuthenticationType: AuthenticationType.Bearer,
                Token: userContext.Token);

            var result = await httpService.SendAsync<T0, T1>(request, cancellationToken);

            if (result is null)
                return Result.Failure<T1>(HttpService.NullResponse());

            if (result.IsNotFound)
                return Result.NotFound<T1>(result.Error);

            if (result.IsFailure)
                return Result.Failure<T1>(result.Error);

            // A success with a null value, or a payload that is not a T1, falls through to an
            // invalid-response failure that names T1.
            if (result.IsSuccess && result.Value is not null && result.Value.Result is T1 data)
                return Result.Success(data);

            return Result.Failure<T1>(HttpService.InvalidResponse(typeof(T1).FullName));
        }
    }
}
