/*
 * Removes an entity that has an id, either blocking or asynchronously; both methods take
 * IIdEntity, so any id entity type fits.
 */
using GarteVia.Core.Messaging;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Services.Database;

public interface
    IIdServiceWrite :
    IDbIdService
{
    public void
        RemoveSync(IIdEntity entity);

    public Task RemoveAsync(IIdEntity entity,
        CancellationToken cancellationToken = default);
}
