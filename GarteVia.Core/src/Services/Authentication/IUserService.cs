using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Messaging;
using GarteVia.Core.Users;

namespace GarteVia.Core.Services.Authentication;

public interface IUserService
{
    /// <summary>
    /// Updates the local user details from a Windows session.
    /// </summary>
    /// <param name="user">The user whose details are to be updated.</param>
    /// <param name="cancellationToken">Cancellation token for the operation.</param>
    /// <returns>True if the operation was successful; otherwise, false.</returns>
    Task<Result> UpdateUserFromWindowsSession(
        LocalUser user,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Retrieves HTTP identity from the current HTTP context.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token for the operation.</param>
    /// <returns>The HTTP identity if found; otherwise false.</returns>
    Task<Result<AuthenticatedUser>> GetUserFromHttpIdentity(
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Converts a ClaimsPrincipal to a User instance.
    /// </summary>
    /// <param name="claimsPrincipal">The ClaimsPrincipal to convert. If null, uses the current HTTP context's principal.</param>
    /// <param name="cancellationToken">Cancellation token for the operation.</param>
    /// <returns>The converted User if successful; otherwise false.</returns>
    Task<Result<AuthenticatedUser>> GetAuthenticatedUserFromClaimsPrincipal(
        ClaimsPrincipal? claimsPrincipal,
        CancellationToken cancellationToken = default);
}
