// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutRemoteControl
{
    /// <summary>A start parameter of the engine: its group, key and value.</summary>
    public class RemoteControlParam
    {
        public RemoteControlParam(string group, string key, string value)
        {
            Group = group;
            Key = key;
            Value = value;
        }

        public string Group { get; }

        public string Key { get; }

        public string Value { get; }
    }
}
