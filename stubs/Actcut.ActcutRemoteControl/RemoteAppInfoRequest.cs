// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Actcut.ActcutRemoteControl
{
    /// <summary>A request for the engine's application info, sent through the remote control and waited on.</summary>
    public class RemoteAppInfoRequest
    {
        private readonly IRemoteControlId _id;

        public RemoteAppInfoRequest(IRemoteControlId id)
        {
            _id = id;
        }

        public void Send(IRemoteControl remoteControl)
        {
        }

        /// <summary>The info the engine gave: the stand-in gives none.</summary>
        public IDictionary<string, string> Wait() => new Dictionary<string, string>();
    }
}
