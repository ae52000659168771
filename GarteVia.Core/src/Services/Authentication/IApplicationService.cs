/*
 * Authenticates API-key credentials given as user name and password, returning an
 * AuthenticatedUser wrapped in a Result.
 */
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Messaging;
using GarteVia.Core.Users;

namespace GarteVia.Core.Services.Authentication;

public interface IApplicationService
{
    Task<Result<AuthenticatedUser>> AuthenticateApiKey(
        string userName,
        string password,
        CancellationToken cancellationToken = default);
}
