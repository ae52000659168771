// Stand-in for Microsoft.AspNet.SignalR.Hubs.HubNameAttribute (Microsoft.AspNet.SignalR.Core, not served).
using System;

namespace Microsoft.AspNet.SignalR.Hubs
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class HubNameAttribute : Attribute
    {
        public HubNameAttribute(string hubName)
        {
            HubName = hubName;
        }

        public string HubName { get; }
    }
}
