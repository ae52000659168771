/*
 * Issues and validates the HS512-signed JSON Web Tokens used for bearer authentication, and
 * generates random refresh tokens. GenerateAccessToken checks an AuthenticatedUser, builds its
 * claims and asks the authorization service whether the claims satisfy the SpUser and SpDeveloper
 * policies before it signs. GetClaimsPrincipalFromAccessToken reverses this by rebuilding the same
 * key from the shared AuthenticationSettings. Every public method reports failures as a Result
 * carrying one of the static Error factories rather than throwing.
 */
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using GarteVia.Core.Authentication;
using GarteVia.Core.Messaging;
using GarteVia.Core.Policies;
using GarteVia.Core.Settings;
using GarteVia.Core.Users;
using ObvaTec.Enums;
using ObvaTec.Errors;
using System.Security.Claims;
using System.Security.Cryptography;

namespace GarteVia.Core.Services.Authentication;

/// <summary>
/// Each operation wraps its work in a try/catch, so callers receive exceptions as UnkownException
/// errors carrying the exception type name and message.
/// </summary>
public class TokenService : ITokenService
{
    /// <summary>
    /// All three dependencies are required; passing null throws ArgumentNullException at
    /// construction rather than failing later inside a token call.
    /// </summary>
    public TokenService(
        ILogger<TokenService> logger,
        IAuthorizationService authorizationService,
        AuthenticationSettings authenticationSettings)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _authorizationService = authorizationService ?? throw new ArgumentNullException(nameof(authorizationService));
        _authenticationSettings = authenticationSettings ?? throw new ArgumentNullException(nameof(authenticationSettings));
    }

    /// <summary>
    /// Error codes reported through Error; the values are BadConfiguration = 0, UnkownException = 1
    /// by implicit numbering, then the explicit 2, 3 and 4.
    /// </summary>
    public enum TokenServiceErrors
    {
        BadConfiguration,
        UnkownException,
        InvalidToken = 2,
        InvalidRefreshToken = 3,
        ExpiredRefreshToken = 4,
    }

    public static Error BadConfiguration()
    {
        return new Error(TokenServiceErrors.BadConfiguration, $"The '{nameof(TokenService)}' is not configured properly.");
    }

    public static Error UnkownException(string exceptionType, string message)
    {
        return new Error(TokenServiceErrors.UnkownException, $"The '{nameof(TokenService)}' encountered an unexpected exception of type '{exceptionType}'", message);
    }

    public static Error InvalidToken()
    {
        return new Error(TokenServiceErrors.InvalidToken, $"The access token payload was not valid.");
    }

    /// <summary>
    /// Carries the user name as the error's extra value as well as inside the message.
    /// </summary>
    public static Error InvalidToken(string userName)
    {
        return new Error(TokenServiceErrors.InvalidToken, $"The access token for user '{userName}' was not valid.", userName);
    }

    public static Error InvalidRefreshToken()
    {
        return new Error(TokenServiceErrors.InvalidRefreshToken, $"The refresh token payload was not valid.");
    }

    public static Error ExpiredRefreshToken()
    {
        return new Error(TokenServiceErrors.ExpiredRefreshToken, $"The refresh token has expired.");
    }

    /// <summary>
    /// Only a null Secret counts as unconfigured; a warning is logged and success with false is
    /// returned, so callers must inspect the value rather than the success flag.
    /// </summary>
    public Task<Result<bool>> IsConfigured
    {
        get
        {
            string? secret = _authenticationSettings.Secret;

            if (secret == null)
            {
                _logger.LogWarning($"'{nameof(TokenService)}' is mission a secret token configuration. Check settings for '{nameof(AuthenticationSettings)}'");

                return Task.FromResult(Result.Success(false));
            }

            return Task.FromResult(Result.Success(true));
        }
    }

    /// <summary>
    /// Checks run in a fixed order and the first failing one decides the error: secret, user guid,
    /// name, session id, refresh token presence, refresh expiry, then access expiry.
    /// </summary>
    public async Task<Result<string>> GenerateAccessToken(AuthenticatedUser user, CancellationToken cancellationToken = default)
    {
        try
        {
            _logger.LogTrace($"Create access token for user '{user.Name}'.");

            string? secret = _authenticationSettings.Secret;
            if (secret == null)
            {
                _logger.LogWarning("Invalid secret.");
                return await Task.FromResult(Result.Failure<string>(BadConfiguration()));
            }

            if (user.Guid == Guid.Empty)
            {
                _logger.LogWarning($"User '{user.Name}' has an invalid guid.");
                return await Task.FromResult(Result.Failure<string>(UserService.EmptyUserGuid()));
            }

            if (string.IsNullOrEmpty(user.Name))
            {
                _logger.LogWarning($"User '{user.Guid}' has an invalid name.");
                return await Task.FromResult(Result.Failure<string>(UserService.EmptyUserName()));
            }

            if (user.SessionId == Guid.Empty)
            {
                _logger.LogWarning($"User '{user.Name}' has an invalid session id.");
                return await Task.FromResult(Result.Failure<string>(UserService.InvalidSession(user.Name, user.SessionId)));
            }

            if (string.IsNullOrEmpty(user.RefreshToken))
            {
                _logger.LogWarning($"User '{user.Name}' has an empty refresh token.");
                return await Task.FromResult(Result.Failure<string>(TokenService.InvalidRefreshToken()));
            }

            // Expiry times are compared against DateTime.UtcNow, so a time exactly equal to now
            // already counts as expired.
            if (user.RefreshTokenExpiryTime <= DateTime.UtcNow)
            {
                _logger.LogWarning($"User '{user.Name}' has an empty refresh token.");
                return await Task.FromResult(Result.Failure<string>(TokenService.ExpiredRefreshToken()));
            }

            // Because this rejects an access expiry at or before now, the Expires value set on the
            // descriptor below is always in the future.
            if (user.AccessTokenExpiryTime <= DateTime.UtcNow)
            {
                _logger.LogWarning($"User '{user.Name}' has an empty refresh token.");
                return await Task.FromResult(Result.Failure<string>(TokenService.InvalidToken(user.Name!)));
            }

            // Awaiting the canceled task throws, and the catch block below turns that exception
            // into an UnkownException failure result.
            if (cancellationToken.IsCancellationRequested)
            {
                _logger.LogWarning($"Cancellation requested.");
                return await Task.FromCanceled<string>(cancellationToken);
            }

            LdapDetails? details = null;
            LocalUser? localUser = null;

            // Only LocalUser instances supply the local account and LDAP details; for other users
            // those claims are filled with empty strings.
            if (user is LocalUser)
            {
                localUser = (LocalUser)user;

                details = localUser.LdapDetails;                
            }

            // The key is the UTF-8 bytes of Secret. GetClaimsPrincipalFromAccessToken derives its validation key the
            // same way, and a token only validates if both derivations stay identical.
            SigningCredentials creds = new SigningCredentials(new SymmetricSecurityKey(System.Text.Encoding.UTF8.GetBytes(secret)), "HS512");


            // The identity uses "user_name" as its name claim type and CustomClaims.Roles as its
            // role claim type, so Identity.Name and IsInRole on the resulting principal read those
            // claims.
            var tokenDescriptor = new SecurityTokenDescriptor()
            {
                Subject = new ClaimsIdentity(new Claim[]
                {
                    new Claim("user_guid", user.Guid.ToString()),
                    new Claim("user_name", user.Name),
                    new Claim(CustomClaims.Login, user.Login),
                    new Claim(CustomClaims.Identifier, user.Identifier.ToString()),
                    new Claim(CustomClaims.Scheme, SchemeNames.JwtBearer),
                    new Claim(CustomClaims.Application, user.Application?.Name ?? string.Empty),
                    new Claim(CustomClaims.AccessTokenExpiration, user.AccessTokenExpiryTime.ToUniversalTime().ToString() ?? string.Empty),
                    new Claim(CustomClaims.SessionId, user.SessionId.ToString() ?? string.Empty),
                    new Claim(CustomClaims.SpUser, localUser?.LocalAccount ?? string.Empty),
                    new Claim(CustomClaims.SpEmail, details?.Email ?? string.Empty),
                    new Claim(CustomClaims.SpName, details?.FullName ?? string.Empty),
                    new Claim(CustomClaims.SpCompany, details?.Company ?? string.Empty),
                    new Claim(CustomClaims.SpDepartment, details?.Department ?? string.Empty),
                }, JwtBearerDefaults.AuthenticationScheme, "user_name", CustomClaims.Roles),
                Expires = user.AccessTokenExpiryTime,
                SigningCredentials = creds,
                Issuer = _authenticationSettings.Issuer,
                Audience = _authenticationSettings.Audience,
            };

            // Role claims are added from the user's roles before the policy checks, because the
            // policies below are evaluated against these claims.
            foreach (UserRole userRole in user.Roles)
            {
                tokenDescriptor.Subject.AddClaim(new Claim(CustomClaims.Roles, userRole.ToString()));
            }

            ClaimsPrincipal principal = new ClaimsPrincipal(tokenDescriptor.Subject);

            _logger.LogTrace($"Authorize identity server user");

            // A user who passes the SpUser policy gains the SpUser role claim in the token and has
            // roles added to the passed-in user object, so the caller's user is changed as a side
            // effect.
            if ((await _authorizationService.AuthorizeAsync(principal, UserPolicies.SpUser.Name)).Succeeded)
            {
                tokenDescriptor.Subject.AddClaim(new Claim(CustomClaims.Roles, UserPolicies.SpUser.Name));
                user.Roles.Add(UserRole.SpUser);

                // CoreUser stands in as the marker for the whole bundle: the four application
                // roles are added together only when CoreUser is absent, which keeps a second pass
                // from adding them again.
                if (!user.Roles.Contains(UserRole.CoreUser))
                {
                    user.Roles.Add(UserRole.CoreUser);
                    user.Roles.Add(UserRole.IntrapersonsUser);
                    user.Roles.Add(UserRole.ProjectsUser);
                    user.Roles.Add(UserRole.PanellingUser);
                }
            }

            _logger.LogTrace($"Authorize developer user");

            // SpDeveloper is checked independently of SpUser, so a user can receive either, both
            // or neither role.
            if ((await _authorizationService.AuthorizeAsync(principal, UserPolicies.SpDeveloper.Name)).Succeeded)
            {
                tokenDescriptor.Subject.AddClaim(new Claim(CustomClaims.Roles, UserPolicies.SpDeveloper.Name));
                user.Roles.Add(UserRole.SpDeveloper);
            }

            var tokenHandler = new JsonWebTokenHandler();

            // CreateToken serialises and signs the descriptor as a compact JWS using the issuer,
            // audience and expiry set above.
            var tokenString = tokenHandler.CreateToken(tokenDescriptor);

            if (string.IsNullOrEmpty(tokenString))
            {
                _logger.LogWarning($"User '{user.Name}' produced an empty token.");
                return await Task.FromResult(Result.Failure<string>(TokenService.InvalidToken(user.Name!)));
            }
            else
            {
                _logger.LogTrace($"A token was produced for user '{user.Name}'.");
            }

            // The token string becomes a successful Result<string> through an implicit conversion,
            // since the method returns Result<string>.
            return await Task.FromResult(tokenString);
        }
        catch (Exception ex)
        {
            // The message and type of any exception, including one from signing or from the
            // authorization service, are passed to the caller through the error.
            _logger.LogError(ex, $"An exception was thrown while generating a token for user '{user.Name}'.");

            return await Task.FromResult(Result.Failure<string>(TokenService.UnkownException(ex.GetType().Name, ex.Message)));
        }
    }

    /// <summary>
    /// The user is used only for logging; the token is independent of the user's data.
    /// </summary>
    public async Task<Result<string>> GenerateRefreshToken(AuthenticatedUser user, CancellationToken cancellationToken = default)
    {
        try
        {
            _logger.LogTrace($"Create refresh token for user '{user.Name}'.");

            // 64 random bytes encode to an 88-character Base64 string (22 groups of 4 characters,
            // ending in "==" padding).
            byte[] data = new byte[64];

            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(data);
            }

            string refreshToken = Convert.ToBase64String(data);

            _logger.LogTrace($"User '{user.Name}' produced a refresh token.");

            return await Task.FromResult(refreshToken);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, $"An exception was thrown while generating a refresh token for user '{user.Name}'.");

            return await Task.FromResult(Result.Failure<string>(TokenService.UnkownException(ex.GetType().Name, ex.Message)));
        }
    }

    /// <summary>
    /// Returns the principal of a correctly signed token for the configured issuer and audience,
    /// whether or not that token has expired.
    /// </summary>
    public async Task<Result<ClaimsPrincipal>> GetClaimsPrincipalFromAccessToken(string accessToken, CancellationToken cancellationToken = default)
    {
        try
        {
            _logger.LogTrace($"Decode token.");

            // Lifetime validation is off, so the exp claim is not checked; ClockSkew of zero has
            // effect only on checks that remain enabled. A null Issuer, Audience or Secret falls
            // back to an empty string rather than throwing.
            var tokenValidationParameters = new TokenValidationParameters()
            {
                ValidateIssuer = true,
                ValidateAudience = true,
                ValidateLifetime = false,
                ValidateIssuerSigningKey = true,

                IssuerSigningKey = new SymmetricSecurityKey(System.Text.Encoding.UTF8.GetBytes(_authenticationSettings.Secret ?? string.Empty)),
                ValidIssuer = _authenticationSettings.Issuer ?? string.Empty,
                ValidAudience = _authenticationSettings.Audience ?? string.Empty,
                ClockSkew = TimeSpan.Zero
            };

            // ValidateTokenAsync reports problems through IsValid instead of throwing, so
            // signature, issuer or audience mismatches reach the branch below rather than the
            // catch block.
            TokenValidationResult validationResult = await new JsonWebTokenHandler().ValidateTokenAsync(accessToken, tokenValidationParameters);

            // Besides IsValid, the result must carry a JsonWebToken before its ClaimsIdentity is
            // trusted for the returned principal.
            if (validationResult.IsValid == false ||
                validationResult.SecurityToken == null ||
                !(validationResult.SecurityToken is JsonWebToken))
            {
                _logger.LogWarning($"The token was not valid!");

                return await Task.FromResult(Result.Failure<ClaimsPrincipal>(TokenService.InvalidToken()));
            }

            // The returned principal wraps the identity produced by validation, so its claims are
            // those that GenerateAccessToken wrote into the token.
            return await Task.FromResult(new ClaimsPrincipal((ClaimsIdentity)validationResult.ClaimsIdentity));
        }
        catch(Exception ex)
        {
            _logger.LogError(ex, "An exception was thrown while decoding the token.");

            return await Task.FromResult(Result.Failure<ClaimsPrincipal>(TokenService.UnkownException(ex.GetType().Name, ex.Message)));
        }
    }

    #region Fields:

    /// <summary>
    /// These fields are set once in the constructor and shared by all operations; the settings
    /// supply the secret, issuer and audience used for both signing and validation.
    /// </summary>
    private readonly ILogger<TokenService> _logger;
    private readonly IAuthorizationService _authorizationService;
    private readonly AuthenticationSettings _authenticationSettings;

    #endregion
}
