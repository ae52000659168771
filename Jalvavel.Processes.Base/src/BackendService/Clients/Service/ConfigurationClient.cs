/*
 * Reads and updates parameters through the backend "configuration" endpoint, with GET for reading
 * and POST with a request body for updating. Each operation has a blocking form that runs the
 * async path on a thread-pool task and waits for its result. Each also has a public async form
 * that passes CancellationToken.None to a private overload, which builds the query and hands it to
 * the inherited CallAsync.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ZalneBex.Authorization;

namespace Jalvavel.Processes.Base.BackendService.Clients.Service
{
    public class ConfigurationClient : BackendServiceClientBase
    {
        public ConfigurationClient(HttpClient httpClient) : base(httpClient)
        {
        }

        public BackendServiceResponse<GetParametersResponseDto> GetParameters()
        {
            // Task.Run moves the awaited work off the caller's synchronization context, so
            // blocking on GetResult does not wait on a continuation that needs that same context.
            return Task.Run(GetParametersAsync).GetAwaiter().GetResult();
        }

        public Task<BackendServiceResponse<GetParametersResponseDto>> GetParametersAsync()
        {
            return GetParametersAsync(CancellationToken.None);
        }

        private async Task<BackendServiceResponse<GetParametersResponseDto>> GetParametersAsync
        (CancellationToken cancellationToken)
        {
            var query = new BackendServiceQuery
            {
                Url = "configuration",
                Method = HttpMethod.Get,
            };

            var response = await CallAsync<GetParametersResponseDto>(query, cancellationToken).ConfigureAwait(false);

            return response;
        }

        public virtual BackendServiceResponse<UpdateParametersResponseDto> UpdateParameters
        (UpdateParametersQueryDto queryDto)
        {
            return Task.Run(() => UpdateParametersAsync(queryDto, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual Task<BackendServiceResponse<UpdateParametersResponseDto>> UpdateParametersAsync(UpdateParametersQueryDto queryDto)
        {
            return UpdateParametersAsync(queryDto, CancellationToken.None);
        }

        private async Task<BackendServiceResponse<UpdateParametersResponseDto>> UpdateParametersAsync
        (UpdateParametersQueryDto queryDto, CancellationToken cancellationToken)
        {
            var query = new BackendServiceQuery
            {
                Url = "configuration",
                Method = HttpMethod.Post,
            };

            // Unlike the GET call, this uses the CallAsync overload that also takes queryDto, so
            // the DTO is sent as the POST payload.
            var response = await CallAsync<UpdateParametersResponseDto>(query, queryDto, cancellationToken).ConfigureAwait(false);

            return response;
        }
    }
}
