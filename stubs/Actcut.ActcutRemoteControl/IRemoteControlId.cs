// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutRemoteControl
{
    /// <summary>The id of one request sent to the engine; its answer comes back with it.</summary>
    public interface IRemoteControlId
    {
    }
}
