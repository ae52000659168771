/*
 * Describes backend HTTP requests and wraps their outcome. BackendServiceQuery gathers the URL,
 * method, content and accept types and extra headers. BackendServiceResponse holds either a status
 * code with optional typed content and headers or a caught exception, plus client and response
 * objects it disposes. Status helpers classify the code.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using ValvoNia.Cad;
using Jalvavel.Logic.Objects;

namespace Jalvavel.Processes.Base.BackendService
{
    public class BackendServiceQuery
    {
        public string Url { get; set; } = string.Empty;
        public HttpMethod Method { get; set; }
        public ContentType ContentType { get; set; }
        public ContentType AcceptType { get; set; }
        public Dictionary<string, string> Headers { get; set; } = new Dictionary<string, string>();
        public bool DisposeClient { get; set; } = false;
        public bool DisposeResponse { get; set; } = false;
    }

    public class BackendServiceResponse<T> : IDisposable, IBackendServiceResponse
    {
        private readonly IDisposable _client;
        private readonly IDisposable _response;

        public Exception Exception { get; private set; }
        public string RequestUrl { get; private set; }
        public System.Net.HttpStatusCode StatusCode { get; set; }
        public string ReasonPhrase { get; set; }
        public T Content { get; private set; }
        public string ContentMessage => !HasContent ? null : Content.ToString();
        /// <summary>
        /// The null comparison is always true for a non-nullable value-type T, even when Content is
        /// default.
        /// </summary>
        public bool HasContent => Content != null;
        public bool HasStreamContent => HasContent && Content is System.IO.Stream;
        public IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> Headers { get; private set; }

        /// <summary>
        /// Only 200 counts as success, so 201 or 204 are neither success nor failure; IsFailure
        /// covers every 4xx and 5xx code.
        /// </summary>
        public bool IsSuccess => StatusCode == System.Net.HttpStatusCode.OK;

        public bool IsFailure => (int)StatusCode >= 400;

        public bool IsUnauthorized => StatusCode == System.Net.HttpStatusCode.Unauthorized;

        public bool IsForbidden => StatusCode == System.Net.HttpStatusCode.Forbidden;

        public bool IsError => StatusCode == System.Net.HttpStatusCode.InternalServerError;

        public BackendServiceResponse(int statusCode, string requestUrl, IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers = null, IDisposable client = null, IDisposable response = null)
        {
            StatusCode = (System.Net.HttpStatusCode)statusCode;
            RequestUrl = requestUrl;
            // Missing headers become an empty dictionary; the exception constructors skip this and
            // leave Headers null.
            Headers = headers ?? new Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
            _client = client;
            _response = response;
            Content = default(T);
        }

        public BackendServiceResponse(int statusCode, string requestUrl, T content, IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers = null, IDisposable client = null, IDisposable response = null)
            : this(statusCode, requestUrl, headers, client, response)
        {
            // The chained constructor first sets Content to default, so this assignment must come
            // after it.
            Content = content;
        }

        public BackendServiceResponse(Exception exception)
        {
            Exception = exception;
            // A caught exception is reported as 500, so IsError and IsFailure are true and
            // IsSuccess false.
            StatusCode = System.Net.HttpStatusCode.InternalServerError;
            Content = default(T);
        }

        public BackendServiceResponse(string requestUrl, Exception exception)
        {
            RequestUrl = requestUrl;
            Exception = exception;
            StatusCode = System.Net.HttpStatusCode.InternalServerError;
            Content = default(T);
        }

        public void Dispose()
        {
            // Stream content is disposed first, then the response, then the client; a null client
            // or response is skipped, as after the exception constructors.
            if (HasStreamContent && Content is System.IO.Stream stream)
            {
                stream.Dispose();
            }
            if (_response != null)
            {
                _response.Dispose();
            }
            if (_client != null)
            {
                _client.Dispose();
            }
        }
    }
}
