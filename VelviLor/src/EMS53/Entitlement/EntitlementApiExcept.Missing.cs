namespace VelviLor.EMS53.Entitlement
{
    /// <summary>
    /// The constructor that EntitlementApiClt builds its failures with: the message, the HTTP status, the body the
    /// server sent and its headers.
    /// </summary>
    public partial class EntitlementApiExcept
    {
        public EntitlementApiExcept(string message, int statusCode, string response, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers, System.Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + ((response == null) ? "(null)" : response.Substring(0, response.Length >= 512 ? 512 : response.Length)), innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Headers = headers;
        }

        public EntitlementApiExcept(string message, int statusCode, string response, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers)
            : this(message, statusCode, response, headers, null)
        {
        }
    }
}
