using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Rest.FeedbackMobile
{
    public class AlternateMessageHandlers : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Lets call the response to the request.
            // Notice that we are not awaiting for the response.
            var httpResponse = base.SendAsync(request, cancellationToken);

            // We can then continue working on something else and when we are done, 
            // we can come back and manipulate our httpResponse:
            return httpResponse.ContinueWith(
                (task) =>
                {
                    // Reading Result rethrows a faulted inner task wrapped in an
                    // AggregateException, and a cancelled one surfaces the same way.
                    var response = task.Result;
                    // Every response passing through this handler gets the extra header, errors
                    // included, as long as the inner pipeline produced a response.
                    response.Headers.Add("X-Wssnty", "Swordfish");
                    return response;
                }
                );
        }
    }
}
