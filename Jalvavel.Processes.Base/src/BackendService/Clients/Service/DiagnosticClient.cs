using ZalneBex;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZalneBex.Service;
using Jalvavel.Processes.Base.BackendApi;

namespace Jalvavel.Processes.Base.BackendService.Clients.Service
{
    /// <summary>
    /// Represents the diagnostic API client.
    /// </summary>
    public class DiagnosticClient : BackendServiceClientBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticClient"/> class.
        /// </summary>
        /// <param name="httpClient">An HTTP client.</param>
        public DiagnosticClient(System.Net.Http.HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// Gets the diagnostic info.
        /// </summary>
        /// <returns>An instance of <see cref="T:BackendServiceResponse&lt;GetStatusResponseDto&gt;" />.</returns>
        public BackendServiceResponse<GetStatusResponseDto> GetDiagnosticInfo()
        {
            // Runs the async call on a thread-pool thread and blocks on it, so a caller's
            // synchronization context is not captured and cannot deadlock the wait. GetResult
            // rethrows the original exception instead of wrapping it in an AggregateException.
            // This call cannot be cancelled.
            return Task.Run(async () => await this.GetDiagnosticInfoAsync(CancellationToken.None)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gets the diagnostic info.
        /// </summary>
        /// <returns>An instance of <see cref="T:Task&lt;BackendServiceResponse&lt;GetStatusResponseDto&gt;&gt;" />.</returns>
        public Task<BackendServiceResponse<GetStatusResponseDto>> GetDiagnosticInfoAsync()
        {
            // The public overload always passes CancellationToken.None; the overload that takes a
            // token is private, so outside callers cannot cancel this request.
            return this.GetDiagnosticInfoAsync(CancellationToken.None);
        }

        /// <summary>
        /// Gets the diagnostic info.
        /// </summary>
        /// <param name="cancellationToken">The cancellationToken.</param>
        /// <returns>An instance of <see cref="T:Task&lt;BackendServiceResponse&lt;GetStatusResponseDto&gt;&gt;" />.</returns>
        private async Task<BackendServiceResponse<GetStatusResponseDto>> GetDiagnosticInfoAsync(CancellationToken cancellationToken)
        {
            // Both requests are plain GETs that differ only in the URL and in the response type
            // that CallAsync deserializes.
            var query = new BackendServiceQuery
            {
                Url = aju.lbq(36752),
                Method = HttpMethod.Get
            };

            // ConfigureAwait(false) keeps the continuation off the caller's context, which the
            // blocking wrappers depend on to avoid deadlocks.
            return await this.CallAsync<GetStatusResponseDto>(query, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the detailed diagnostic report.
        /// </summary>
        /// <returns>An instance of <see cref="T:BackendServiceResponse&lt;GetDiagnosticResponseDto&gt;" />.</returns>
        public BackendServiceResponse<GetDiagnosticResponseDto> GetDiagnosticReport()
        {
            // Blocks the caller on a thread-pool run for the same reason as GetDiagnosticInfo: the
            // awaited call never resumes on the caller's context. Exceptions surface unwrapped,
            // and the wait cannot be cancelled.
            return Task.Run(async () => await this.GetDiagnosticReportAsync(CancellationToken.None)).GetAwaiter().GetResult();
        }
 
        /// <summary>
        /// Gets the detailed diagnostic report.
        /// </summary>
        /// <returns>An instance of <see cref="T:Task&lt;BackendServiceResponse&lt;GetDiagnosticResponseDto&gt;&gt;" />.</returns>
        public Task<BackendServiceResponse<GetDiagnosticResponseDto>> GetDiagnosticReportAsync()
        {
            // As with the status call, outside callers get no cancellation here because the
            // overload that takes a token is private.
            return this.GetDiagnosticReportAsync(CancellationToken.None);
        }

        /// <summary>
        /// Gets the detailed diagnostic report.
        /// </summary>
        /// <param name="cancellationToken">The cancellationToken.</param>
        /// <returns>An instance of <see cref="T:Task&lt;BackendServiceResponse&lt;GetDiagnosticResponseDto&gt;&gt;" />.</returns>
        private async Task<BackendServiceResponse<GetDiagnosticResponseDto>> GetDiagnosticReportAsync(CancellationToken cancellationToken)
        {
            var query = new BackendServiceQuery
            {
                Url = aju.lbq(36851),
                Method = HttpMethod.Get
            };

            return await this.CallAsync<GetDiagnosticResponseDto>(query, cancellationToken).ConfigureAwait(false);
        }
    }
}
