// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Actcut.ActcutRemoteControl
{
    /// <summary>A request to sign an application in to the engine, sent through the remote control and waited on.</summary>
    public class RemoteLoginRequest
    {
        private readonly IRemoteControlId _id;
        private readonly string _application;

        public RemoteLoginRequest(IRemoteControlId id, string application)
        {
            _id = id;
            _application = application;
        }

        public void Send(IRemoteControl remoteControl)
        {
        }

        /// <summary>The sessions the engine opened: the stand-in signs the application in.</summary>
        public IList<string> Wait() => new List<string> { _application };
    }
}
