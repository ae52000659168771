// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutRemoteControl
{
    /// <summary>A setting message: the setting it names.</summary>
    public class OptionsRequest
    {
        public OptionsRequest(OptionsNamesRequest name)
        {
            Name = name;
        }

        public OptionsNamesRequest Name { get; }
    }
}
