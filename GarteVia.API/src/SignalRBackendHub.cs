/*
 * Declares an empty SignalR hub that clients reach under the name garteviahub.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;

namespace GarteVia.API {
	[HubName(HubName)]
	public class SignalRBackendHub: Hub {
		public const string HubName = "garteviahub";

		public SignalRBackendHub() : base() {
		}
	}
}
