// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
using Solrozo.BaseUI.ErrorMessage;

namespace Actcut.ActcutRemoteControl
{
    /// <summary>The engine's answer to a request.</summary>
    public interface IRemoteResponse
    {
        RemoteStatus Status { get; }

        IErrorMessageList ErrorMessageList { get; }
    }
}
