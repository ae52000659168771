using System.Collections.Generic;

namespace VelviLor.EMS5.Client
{
    /// <summary>
    /// What a WithHttpInfo call hands back: the status code, the response headers and the deserialised body.
    /// </summary>
    public class ApiResponse<T>
    {
        public int StatusCode { get; private set; }

        public IDictionary<string, string> Headers { get; private set; }

        public T Data { get; private set; }

        public ApiResponse(int statusCode, IDictionary<string, string> headers, T data)
        {
            this.StatusCode = statusCode;
            this.Headers = headers;
            this.Data = data;
        }
    }
}
