// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ResourceManager
{
    /// <summary>A resource parameter by its key (the keys 040's tube resource editor reads).</summary>
    public sealed class ParameterField
    {
        public static readonly ParameterField DEFAULT_GAP = new ParameterField("CLEARANCE");
        public static readonly ParameterField PARAMETER_FACE_1 = new ParameterField("LEFT_EDGE_CLEARANCE");
        public static readonly ParameterField PARAMETER_FACE_2 = new ParameterField("RIGHT_EDGE_CLEARANCE");

        private ParameterField(string key) { Key = key; }

        public string Key { get; }
    }
}
