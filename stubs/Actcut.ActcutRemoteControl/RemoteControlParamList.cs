// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Actcut.ActcutRemoteControl
{
    /// <summary>The start parameters handed to the engine, kept in the order given.</summary>
    public class RemoteControlParamList : List<RemoteControlParam>, IRemoteControlParamList
    {
        public void AddParam(RemoteControlParam param) => Add(param);
    }
}
