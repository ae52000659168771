using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The request helpers that OrderApiClient.UpdateOrderStatusAsync (another generator's form) calls on its base and that did not come with
    // the commit: the query text and the request itself, sent through this client's HttpClient as the other bodies are.
    public partial class OrderApiClient
    {
        /// <summary>
        /// The query values, already escaped by the caller, as "key=value" pairs joined by "&amp;".
        /// </summary>
        protected string GenerateQueryString(IDictionary<string, string> queryValues)
        {
            return string.Join("&", queryValues.Select(v => v.Key + "=" + v.Value));
        }

        protected Task<T> ExecuteRequestAsync<T>(HttpMethod method, string requestUrl, CancellationToken cancellationToken)
        {
            return ExecuteRequestAsync<T>(method, requestUrl, null, cancellationToken);
        }

        /// <summary>
        /// Sends the request, its body being the model that <paramref name="prepare"/> loads (as JSON), and reads a 200
        /// answer as <typeparamref name="T"/>; any other status throws <see cref="ApiException"/> with the answer's text.
        /// </summary>
        protected Task<T> ExecuteRequestAsync<T>(HttpMethod method, string requestUrl, Action<ExecuteRequest> prepare, CancellationToken cancellationToken)
        {
            var request = new ExecuteRequest();
            prepare?.Invoke(request);
            return SendAsync<T>(_httpClient, method.Method, requestUrl, request.Content.Model, cancellationToken);
        }

        /// <summary>
        /// The request that the prepare step of <see cref="ExecuteRequestAsync{T}(HttpMethod, string, Action{ExecuteRequest}, CancellationToken)"/> fills.
        /// </summary>
        protected class ExecuteRequest
        {
            public ExecuteRequestContent Content { get; } = new ExecuteRequestContent();
        }

        protected class ExecuteRequestContent
        {
            internal object Model { get; private set; }

            /// <summary>
            /// The model to send as the request's JSON body.
            /// </summary>
            public void LoadFromModel<TModel>(TModel model)
            {
                Model = model;
            }
        }
    }
}
