using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;

namespace Jalvavel.Processes.Base.BackendApi
{
    public abstract partial class BackendApiClientBase
    {
        /// <summary>
        /// The login client of the back-end (NSwag); its generated body did not come with the commit. Written on the
        /// back-end's token route (177's Swagger: POST api/Login, a form of username, password, grant_type, domain),
        /// whose answer is the token or, when the sign-in is refused, an error status.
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
                var form = typeof(LoginParams).GetProperties()
                    .Select(p => new KeyValuePair<string, string>(((JsonPropertyAttribute)p.GetCustomAttributes(typeof(JsonPropertyAttribute), false).Single()).PropertyName, (string)p.GetValue(loginParams)))
                    .Where(f => f.Value != null);
                using (var response = System.Threading.Tasks.Task.Run(() => _httpClient.PostAsync("api/Login", new FormUrlEncodedContent(form))).GetAwaiter().GetResult())
                {
                    var text = response.Content == null ? null : response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode)
                        throw new ApiException("The HTTP status code of the response was not expected (" + (int)response.StatusCode + ").", (int)response.StatusCode, text, null, null);
                    return JsonConvert.DeserializeObject<LoginResponse>(text);
                }
            }
        }
    }
}
