using System;
using System.Net.Http;

namespace Jalvavel.Processes.Base.BackendApi
{
    public abstract partial class BackendApiClientBase
    {
        /// <summary>
        /// The login client of the back-end (NSwag); its generated body did not come with the commit.
        /// </summary>
        public class ApiClient
        {
            private HttpClient _httpClient;

            public ApiClient(HttpClient httpClient)
            {
                _httpClient = httpClient;
            }

            public LoginResponse Login(LoginParams loginParams)
            {
                throw new NotSupportedException("BackendApiClientBase.ApiClient.Login: its body did not come with the commit");
            }
        }
    }
}
