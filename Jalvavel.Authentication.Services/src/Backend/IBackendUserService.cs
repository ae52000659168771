/*
 * Declares backend user operations: sign-in that takes an AuthenticatedUser, and a password change
 * that requires the old password alongside the new one.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Users;

namespace Jalvavel.Authentication.Services.Backend;

public interface IBackendUserService
{
    Task<Result<AuthenticatedUser>> Login(AuthenticatedUser user, CancellationToken cancellationToken = default);
    Task<Result<AuthenticatedUser>> UpdatePassword(string userName, string oldPassword, string newPassword, CancellationToken cancellationToken = default);
}
