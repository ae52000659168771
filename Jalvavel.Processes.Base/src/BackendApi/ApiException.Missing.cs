using System;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The constructor without response headers that the clients of another generator version call
    // (WorkstationAnalysisApiClient.cs); it did not come with the commit.
    public partial class ApiException
    {
        public ApiException(string message, int statusCode, string response, Exception innerException)
            : this(message, statusCode, response, null, innerException)
        {
        }
    }
}
