// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutRemoteControl
{
    /// <summary>The start parameters handed to the engine.</summary>
    public interface IRemoteControlParamList
    {
        void AddParam(RemoteControlParam param);
    }
}
