// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutRemoteControl
{
    /// <summary>How the engine ended a request.</summary>
    public enum RemoteStatus
    {
        SUCCESS,
        CANCELED,
        ERROR,
        // The 4.1.3 engine's names for the same ends: no error, failed (chosen: SUCCESS, ERROR).
        None = SUCCESS,
        Failed = ERROR,
        // The 4.1.2 R1 wrapper's name for an answer that succeeded for some sheets only; own value (chosen). The stand-in never gives it.
        PartiallySucceeded = 10
    }
}
