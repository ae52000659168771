/*
 * Declares web sign-in, token-pair refresh and revocation by user name, each returning a Result.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Users;

namespace Jalvavel.Authentication.Services.Authentication;

/// <summary>
/// Login service interface for web authentication.
/// </summary>
public interface ILoginService
{
    /// <summary>
    /// The optional sessionId sits after the cancellation token, so positional callers must pass a
    /// token first.
    /// </summary>
    Task<Result<AuthenticatedUser>> Login(string userName, string password, CancellationToken cancellationToken = default, string? sessionId = null);
    Task<Result<AuthenticatedUser>> Refresh(string accessToken, string refreshToken, CancellationToken cancellationToken = default);
    Task<Result> Revoke(string userName, CancellationToken cancellationToken = default);
}
