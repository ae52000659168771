/*
 * Declares database user operations: sign-in, refresh-token update and deletion for an
 * AuthenticatedUser, plus lookup of the stored UserEntity by user name.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Users;
using ZalneBex.Default.Entities.Common.User;

namespace Jalvavel.Authentication.Services.Database;

public interface IDbUserService
{
    Task<Result<AuthenticatedUser>> Login(AuthenticatedUser user, CancellationToken cancellationToken = default);
    Task<Result<UserEntity>> GetUser(string userName, CancellationToken cancellationToken = default);
    /// <summary>
    /// updateExpiryTime stays false unless the caller passes true explicitly.
    /// </summary>
    Task<Result<AuthenticatedUser>> UpdateRefreshToken(AuthenticatedUser user, bool updateExpiryTime = false, CancellationToken cancellationToken = default);
    Task<Result<AuthenticatedUser>> DeleteRefreshToken(AuthenticatedUser user, CancellationToken cancellationToken = default);
}
