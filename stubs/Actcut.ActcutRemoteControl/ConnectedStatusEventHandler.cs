// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutRemoteControl
{
    /// <summary>Raised when the engine is connected.</summary>
    public delegate void ConnectedStatusEventHandler();
}
