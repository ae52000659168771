namespace VelviLor.EMS53.Customer
{
    /// <summary>
    /// A failed call of CustomerApiClt, as EntitlementApiExcept is for EntitlementApiClt: the HTTP status, the body the server
    /// sent and its headers.
    /// </summary>
    public class CustomerApiExcept : System.Exception
    {
        public CustomerApiExcept(string message, int statusCode, string response, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers, System.Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + ((response == null) ? "(null)" : response.Substring(0, response.Length >= 512 ? 512 : response.Length)), innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Headers = headers;
        }

        public int StatusCode { get; private set; }

        public string Response { get; private set; }

        public System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> Headers { get; private set; }
    }
}
