// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutRemoteControl
{
    /// <summary>Raised when the engine answers a request.</summary>
    public delegate void RemoteResponseEventHandler(IRemoteControlId id, IRemoteResponse response);
}
