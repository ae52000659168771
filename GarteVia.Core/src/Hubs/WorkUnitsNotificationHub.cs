/*
 * SignalR hub with no client-callable methods, typed to IWorkUnitsNotificationClient calls.
 */
using Microsoft.AspNetCore.SignalR;

namespace GarteVia.Core.Hubs;

public sealed class WorkUnitsNotificationHub : Hub<IWorkUnitsNotificationClient> {}
