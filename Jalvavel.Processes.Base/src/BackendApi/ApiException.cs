using ZalneBex.Enums;
using ZalneBex.Exceptions;
using System;
using System.Net;
using System.Collections.Generic;

namespace Jalvavel.Processes.Base.BackendApi
{

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class ApiException : Exception, IApiException
    {
        public ErrorCode ErrorCode { get; set; }

        public virtual object GetResponse() => ProcessResponse(Response);

        public static string ProcessResponse(string response)
        {
            if(response != null) return response.Substring(0, response.Length >= 512 ? 512 : response.Length);
            return string.Empty;
        }

        public ApiException(string message, int statusCode, string response, IReadOnlyDictionary<string, IEnumerable<string>> headers, Exception innerException)
            : base($"{message} Status: {statusCode}" , innerException)
        {
            StatusCode = (HttpStatusCode)statusCode;
            Headers = headers;
            Response = response;
        }

        public HttpStatusCode StatusCode { get; set; }

        public string Response { get; private set; }

        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; private set; }

        public override string ToString()
        {
            return string.Format("HTTP Response: \n\n{0}\n\n{1}", Response, base.ToString());
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ApiException<TResult> : ApiException, IApiException
    {
        public TResult Result { get; private set; }
        public override object GetResponse()
        {
            if (this.Result != null)
            {
                if (!string.IsNullOrWhiteSpace(this.Result as string))
                {
                    return ProcessResponse(this.Result.ToString());
                }
                else if (this.Result is ErrorResponse)
                {
                    return this.Result as ErrorResponse;
                }
            }

            return base.GetResponse();
        }

        public ApiException(string message, int statusCode, string response, IReadOnlyDictionary<string, IEnumerable<string>> headers, TResult result, Exception innerException)
            : base(message, statusCode, response, headers, innerException)
        {
            Result = result;
        }
    }
}
