/*
 * Carries a failed backend HTTP call as an exception, keeping the status code, raw body and
 * headers beside a message that embeds the code and body. GetResponse gives a display form of the
 * failure, capping the body at 512 characters through ProcessResponse. The generic subclass adds a
 * typed Result and prefers it when it is a non-blank string or an ErrorResponse, falling back to
 * the truncated raw body otherwise.
 */
using System;

namespace Jalvavel.Processes.Base.BackendService
{
    using System.Collections.Generic;

    public class ApiException : Exception, ZalneBex.Exceptions.IApiException
    {
        public System.Net.HttpStatusCode StatusCode { get; set; }
        public string Response { get; private set; }
        public IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> Headers { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiException"/> class.
        /// </summary>
        /// <param name="statusCode">Status code.</param>
        /// <param name="response">Response body.</param>
        /// <param name="headers">Response headers.</param>
        /// <param name="innerException">The inner exception.</param>
        public ApiException(string message,
            int statusCode,
            string response,
            IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers, Exception innerException)
            : base(message + $@" StatusCode {statusCode}:" + response, innerException)
        {
            // The base message is message, then " StatusCode <code>:" and the body with no space
            // after the colon, e.g. "Call failed StatusCode 404:not found"; the int is cast
            // without range checks.
            StatusCode = (System.Net.HttpStatusCode) statusCode;
            Response = response;
            Headers = headers;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return $@"ErrorResponse: {Response}. {base.ToString()}";
        }

        public ZalneBex.Enums.ErrorCode ErrorCode { get; set; }

        /// <summary>
        /// Gets the truncated response body.
        /// </summary>
        public virtual object GetResponse()
        {
            return ProcessResponse(Response);
        }


        public static string ProcessResponse(string response)
        {
            if (response != null)
            {
                // Keeps at most the first 512 characters: a 1,000-character body returns
                // characters 0 to 511, while a 40-character body is returned whole.
                return response.Substring(0, response.Length >= 512 ? 512 : response.Length);
            }

            // A null body yields a fixed placeholder, so this never returns null.
            return "[no content]";
        }
    }

    public class ApiException<TResult> : ApiException, ZalneBex.Exceptions.IApiException
    {
        public TResult Result { get; private set; }

        public ApiException(string message,
            int statusCode,
            string response,
            IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers,
            TResult result,
            Exception innerException)
            : base(message, statusCode, response, headers, innerException)
        {
            Result = result;
        }

        /// <summary>
        /// Gets ErrorResponse or processed response body.
        /// </summary>
        public override object GetResponse()
        {
            if (Result != null)
            {
                // The as-cast gives null for non-string results, so only a non-blank string takes
                // this branch.
                if (!string.IsNullOrWhiteSpace(Result as string))
                    return ProcessResponse(Result.ToString());
                if (Result is ZalneBex.Exceptions.ErrorResponse responseResult)
                    return responseResult;
            }

            return base.GetResponse();
        }
    }
}
