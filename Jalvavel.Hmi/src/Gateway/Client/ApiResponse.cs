// Written here: the client runtime of the gateway API (Gateway/Client) did not come with the commit; it holds what
// GatewayApi and the models call, and talks HTTP through RestSharp.
using System;
using System.Net;

namespace Jalvavel.Hmi.Gateway.Client
{
    /// <summary>
    /// What came back from one call, with the body read as T.
    /// </summary>
    public class ApiResponse<T> : IApiResponse
    {
        public ApiResponse(HttpStatusCode statusCode, Multimap<string, string> headers, T data, string rawContent)
        {
            StatusCode = statusCode;
            Headers = headers ?? new Multimap<string, string>();
            Data = data;
            RawContent = rawContent;
        }

        public HttpStatusCode StatusCode { get; }

        public Multimap<string, string> Headers { get; }

        public T Data { get; }

        public string ErrorText { get; set; }

        public string RawContent { get; }

        public object Content => Data;
    }
}
