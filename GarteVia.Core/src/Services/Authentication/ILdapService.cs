using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Messaging;
using GarteVia.Core.Users;

namespace GarteVia.Core.Services.Authentication;

public interface ILdapService
{
    /// <summary>
    /// Checks if LDAP is configured.
    /// </summary>
    Task<Result<bool>> IsConfigured { get; }
    
    /// <summary>
    /// Retrieves LDAP details for a user from the Jalvavel network.
    /// </summary>
    /// <param name="userName">The username to retrieve LDAP details for.</param>
    /// <param name="cancellationToken">Cancellation token for the operation.</param>
    /// <returns>LDAP details if found; otherwise null.</returns>
    Task<Result<LdapDetails>> GetLdapDetailsFromSpNetwork(
        string userName,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Reports whether the calling user belongs to the Jalvavel domain.
    /// </summary>
    Task<Result<bool>> IsCurrentUserInSpDomain(CancellationToken cancellationToken = default);
}
