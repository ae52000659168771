/*
 * A SignalR hub, published under the name in HubName, that logs each incoming message and
 * broadcasts it to every connected client.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;

namespace Jalvavel.InterfaceService
{
    [HubName(HubName)]
    public class SignalRHub : Hub
    {
        // Global name of the hub using the attribute in the class
        public const string HubName = "spplmhub";

        public void SendMessage(string user, string message)
        {
            // The user-prefixed text is used only for the log. Clients receive the original user
            // and message.
            string msg = message;
            if (!string.IsNullOrWhiteSpace(user))
                msg = $"{MessageServiceRequestAction.signalr_user}{user}{MessageServiceRequestAction.signalr_says}{message}{MessageServiceRequestAction.signalr_end}";

            Log.WriteLog(LogEventType.Information, $"{MessageServiceRequestAction.signalr_command_transfer}{msg}");
            
            Clients.All.SendMessage(user, message);
        }
    }
}
