/*
 * SignalR hub with no client-callable methods, typed to IBackendNotificationClient calls.
 */
using Microsoft.AspNetCore.SignalR;

namespace GarteVia.Core.Hubs;

public sealed class BackendNotificationHub : Hub<IBackendNotificationClient> {}
