/*
 * An empty SignalR hub, exposed to clients under the HubName constant, with no server methods.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using ValvoNia.Base;
using Jalvavel.Logic.Services.Handling;
using System.Dynamic;

namespace GarteVia.Cn.API
{
    [HubName(HubName)] //garteviahub
    public class SignalRBackendHub : Hub
    {
        public const string HubName = "garteviahub";
    }
}
