/*
 * Sends token requests and token refresh requests to the backend's authorization endpoints through
 * the base client's CallAsync. Each public synchronous method runs its async counterpart on the
 * thread pool and blocks for the result. Each public async method forwards to a private overload
 * with CancellationToken.None. That overload builds a POST query with JSON content type and an
 * ApiKey header chosen by isDevelopment, then passes it to CallAsync with the request DTO.
 */
using ValvoNia.Single;
using ZalneBex.Authorization;
using Jalvavel.Processes.Base.BackendService.Clients;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendService.Clients.Authorization
{
    public class TokenClient : BackendServiceClientBase
    {
        public TokenClient(HttpClient httpClient) : base(httpClient)
        {
        }

        public BackendServiceResponse<GetTokenResponseDto> GetToken(GetTokenQueryDto queryDto, bool isDevelopment = false)
        {
            // Blocking on a Task.Run task means the awaited work runs on the thread pool, not on
            // the caller's synchronization context, and GetAwaiter().GetResult() rethrows the
            // original exception rather than an AggregateException.
            return Task.Run(async () => await GetTokenAsync(queryDto, isDevelopment).ConfigureAwait(false)).GetAwaiter().GetResult();
        }

        public Task<BackendServiceResponse<GetTokenResponseDto>> GetTokenAsync(GetTokenQueryDto queryDto, bool isDevelopment = false)
        {
            // Public callers cannot cancel, because the token passed down is always None.
            return GetTokenAsync(queryDto, CancellationToken.None, isDevelopment);
        }

        private async Task<BackendServiceResponse<GetTokenResponseDto>> GetTokenAsync(GetTokenQueryDto queryDto, CancellationToken cancellationToken, bool isDevelopment = false)
        {
            var query = new BackendServiceQuery
            {
                Url         = "api/authorization/token/get/",
                Method      = HttpMethod.Post,
                ContentType = ContentType.Json
            };

            // isDevelopment set to true selects the development key, and false (the default)
            // selects the production key; the header goes onto this new query object only.
            query.Headers.Add("ApiKey", isDevelopment ? Secrets.ApiKeyDevelopment : Secrets.ApiKeyProduction);

            return await CallAsync<GetTokenResponseDto>(query, queryDto, cancellationToken).ConfigureAwait(false);
        }

        public BackendServiceResponse<RefreshTokenResponseDto> RefreshToken(RefreshTokenQueryDto queryDto, bool isDevelopment = false)
                {
            // Uses the same blocking pattern as GetToken.
            return Task.Run(async () => await RefreshTokenAsync(queryDto, isDevelopment).ConfigureAwait(false)).GetAwaiter().GetResult();
        }

        public Task<BackendServiceResponse<RefreshTokenResponseDto>> RefreshTokenAsync(RefreshTokenQueryDto queryDto, bool isDevelopment = false)
        {
            return RefreshTokenAsync(queryDto, CancellationToken.None, isDevelopment);
        }

        private async Task<BackendServiceResponse<RefreshTokenResponseDto>> RefreshTokenAsync(RefreshTokenQueryDto queryDto, CancellationToken cancellationToken, bool isDevelopment = false)
        {
            var query = new BackendServiceQuery
            {
                Url         = "api/authorization/token/refresh/",
                Method      = HttpMethod.Post,
                ContentType = ContentType.Json
            };

            // Picks the key the same way GetTokenAsync does.
            query.Headers.Add("ApiKey", isDevelopment ? Secrets.ApiKeyDevelopment : Secrets.ApiKeyProduction);

            return await CallAsync<RefreshTokenResponseDto>(query, queryDto, cancellationToken).ConfigureAwait(false);
        }
    }
}
