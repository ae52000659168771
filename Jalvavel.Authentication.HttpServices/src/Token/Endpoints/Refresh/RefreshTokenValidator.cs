using FluentValidation;

namespace Jalvavel.Authentication.HttpServices.Token.Endpoints.Refresh;

/// <summary>
/// Validates refresh token query objects to ensure required fields are present.
/// </summary>
/// <remarks>Use this validator to enforce that both the access token and refresh token properties are not empty
/// in RefreshTokenQueryDto instances. This validator is typically used in scenarios where refresh token requests must be
/// validated before processing, such as in authentication workflows or API request validation.</remarks>
public class RefreshTokenValidator : AbstractValidator<RefreshTokenQueryDto>
{
    /// <summary>
    /// Initializes a new instance of the RefreshTokenValidator class and configures validation rules for refresh token
    /// queries.
    /// </summary>
    /// <remarks>This validator ensures that both the access token and refresh token are not empty when
    /// validating RefreshTokenQueryDto objects. Use this class to enforce token validation before processing
    /// authentication or authorization requests.</remarks>
    public RefreshTokenValidator()
    {
        // NotEmpty rejects null, an empty string and whitespace-only strings. Each rule runs on
        // its own, so when both tokens are missing two failures are reported.
        RuleFor(x => x.AccessToken)
            .NotEmpty();
        
        // This rule checks only that the refresh token is present; its format and expiry are not
        // checked here.
        RuleFor(x => x.RefreshToken)
            .NotEmpty();
    }
        
}
