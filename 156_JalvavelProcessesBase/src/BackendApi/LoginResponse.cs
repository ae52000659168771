namespace Jalvavel.Processes.Base.BackendApi
{
    /// <summary>
    /// The back-end's answer to a login (BackendApiClientBase.ApiClient.Login): the bearer token and
    /// its lifetime in seconds.
    /// </summary>
    public class LoginResponse
    {
        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }

        public int ExpiresIn { get; set; }
    }
}
