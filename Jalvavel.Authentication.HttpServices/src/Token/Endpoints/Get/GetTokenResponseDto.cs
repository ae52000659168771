/*
 * Result record for a token query that holds the user's identity, the application source, an
 * access token with its expiry instant, and a refresh token, with each field labelled by a
 * Description attribute.
 */
using System.ComponentModel;

namespace Jalvavel.Authentication.HttpServices.Token.Endpoints.Get;

public sealed record GetTokenResponseDto(string UserGuid, string UserName, string UserLogin, int UserId, string Application, string AccessToken, DateTime ExpiresIn, string RefreshToken)
{
    /// <summary>
    /// The parameterless form gives placeholder values: an empty string for each text field, -1 for
    /// UserId, and the current UTC time for ExpiresIn, so a default instance already counts as
    /// expired.
    /// </summary>
    public GetTokenResponseDto() : this(string.Empty, string.Empty, string.Empty, -1, string.Empty, string.Empty, DateTime.Now.ToUniversalTime(), string.Empty) { }

    [Description("User Guid")]
    public string UserGuid { get; set; } = UserGuid;

    [Description("User name")]
    public string UserName { get; set; } = UserName;

    [Description("User login")]
    public string UserLogin { get; set; } = UserLogin;

    [Description("User identifier")]
    public int UserId { get; set; } = UserId;

    [Description("Application source")]
    public string Application { get; set; } = Application;

    [Description("Access token")]
    public string AccessToken { get; set; } = AccessToken;

    /// <summary>
    /// This is a DateTime, so it holds an absolute expiry instant rather than a number of seconds.
    /// </summary>
    [Description("Expiration datetime of the access token")]
    public DateTime ExpiresIn { get; set; } = ExpiresIn;

    [Description("Refresh token")]
    public string RefreshToken { get; set; } = RefreshToken;
}
