// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutRemoteControl
{
    /// <summary>How the engine ended a request.</summary>
    public enum RemoteStatus
    {
        SUCCESS,
        CANCELED,
        ERROR
    }
}
