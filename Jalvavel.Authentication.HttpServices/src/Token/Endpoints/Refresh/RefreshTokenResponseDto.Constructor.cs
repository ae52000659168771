namespace Jalvavel.Authentication.HttpServices.Token.Endpoints.Refresh;

public sealed partial class RefreshTokenResponseDto
{
    /// <summary>
    /// The copy constructor that Copy calls: it carries over the access token, the refresh token
    /// and the expiry.
    /// </summary>
    private RefreshTokenResponseDto(RefreshTokenResponseDto original)
        : this(original._AccessToken, original._RefreshToken, original._ExpiresIn)
    {
    }
}
