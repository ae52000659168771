using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Messaging;
using GarteVia.Core.Users;

namespace GarteVia.Core.Services.Authentication;

public interface ITokenService
{
    /// <summary>
    /// Checks if the token service is configured.
    /// </summary>
    /// <returns>True if token service is configured; otherwise false.</returns>
    Task<Result<bool>> IsConfigured { get;  }
    
    /// <summary>
    /// Generates an access token for the specified user.
    /// </summary>
    /// <param name="user">The user for whom to generate the access token.</param>
    /// <param name="cancellationToken">Cancellation token for the operation.</param>
    /// <returns>The generated access token data.</returns>
    Task<Result<string>> GenerateAccessToken(
        AuthenticatedUser user,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Generates a refresh token for the specified user.
    /// </summary>
    /// <param name="user">The user for whom to generate the refresh token.</param>
    /// <param name="cancellationToken">Cancellation token for the operation.</param>
    /// <returns>The generated refresh token data.</returns>
    Task<Result<string>> GenerateRefreshToken(
        AuthenticatedUser user,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Validates the provided access token and retrieves the associated claims principal.
    /// </summary>
    /// <param name="accessToken">The access token to validate.</param>
    /// <param name="cancellationToken">Cancellation token for the operation.</param>
    /// <returns>The claims principal associated with the valid access token; otherwise false.</returns>
    Task<Result<ClaimsPrincipal>> GetClaimsPrincipalFromAccessToken(
        string accessToken,
        CancellationToken cancellationToken = default);
}
