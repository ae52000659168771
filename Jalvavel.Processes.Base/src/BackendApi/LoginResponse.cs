using Newtonsoft.Json;

namespace Jalvavel.Processes.Base.BackendApi
{
    /// <summary>
    /// The back-end's answer to a login (BackendApiClientBase.ApiClient.Login): the bearer token and
    /// its lifetime in seconds, under the names of the back-end's token answer (177's TokenResponseModel).
    /// </summary>
    public class LoginResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }
    }
}
