// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutRemoteControl
{
    /// <summary>The engine settings a setting message can name.</summary>
    public enum OptionsNamesRequest
    {
        SolrozoCamFolder
    }
}
