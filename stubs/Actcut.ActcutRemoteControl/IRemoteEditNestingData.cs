// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutRemoteControl
{
    /// <summary>A request to edit nestings (see RemoteEditNestingData).</summary>
    public interface IRemoteEditNestingData
    {
    }
}
