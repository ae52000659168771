// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
using System;

namespace Actcut.ActcutRemoteControl
{
    /// <summary>A request id: a new one for each request.</summary>
    public class RemoteControlId : IRemoteControlId
    {
        private readonly Guid _id = Guid.NewGuid();

        public override string ToString() => _id.ToString();
    }
}
