/*
 * Adds a fixed header, whose name and value come from MessageServiceRequestAction constants, to
 * each HTTP response that passes through this delegating handler.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.InterfaceService
{
    public class AlternateMessageHandlers : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var task = base.SendAsync(request, cancellationToken);
            // The header is added in a continuation, so it goes on only after the inner handler
            // has produced the response.
            return task.ContinueWith(t =>
            {
                var response = t.Result;
                response.Headers.Add(MessageServiceRequestAction.alternate_name, MessageServiceRequestAction.alternate_value);
                return response;
            });
        }
    }
}
