/*
 * SignalR hub letting a connection join or leave a group named after a work-unit Guid.
 */
using Microsoft.AspNetCore.SignalR;

namespace GarteVia.Core.Hubs;

public sealed class WorkUnitNotificationHub : Hub<IWorkUnitNotificationClient> {
    /// <summary>
    /// The group name is the Guid's default hyphenated string, so group sends must format it
    /// identically.
    /// </summary>
    public async Task WorkUnits(Guid guid) {
        await Groups.AddToGroupAsync(Context.ConnectionId, guid.ToString());
    }

    public async Task WorkUnitsUnsubscribe(Guid guid) {
        await Groups.RemoveFromGroupAsync(Context.ConnectionId, guid.ToString());
    }
}
