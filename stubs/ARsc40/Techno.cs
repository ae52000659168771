// Stand-in for ARsc40 (the CAM engine's resource editor automation library, 4.x), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace ARsc40
{
    /// <summary>A machine's technology: its options, tool classes and text styles, as they are set.</summary>
    public class Techno
    {
        public Dictionary<string, TechnoOption> Options { get; } = new Dictionary<string, TechnoOption>();
        public ToolClassList ToolClassList { get; } = new ToolClassList();
        /// <summary>The tools mounted on the machine (the 4.1.3 drafter (042) looks tools up there).</summary>
        public Turret Turret { get; } = new Turret();
        public List<Style> StyleList { get; } = new List<Style>();

        /// <summary>The technology's parameters by name (the 4.0.2 wrapper (135) asks for one; null when the technology has none of that name).</summary>
        public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();

        public object GetParameterValue(string key) => Parameters.TryGetValue(key, out var value) ? value : null;

        /// <summary>The techno's user parameters by name.</summary>
        public Dictionary<string, object> UserParameters { get; } = new Dictionary<string, object>();

        /// <summary>A techno parameter as an entity holding its default value; null when the techno holds none of that name.</summary>
        public Parameter GetParameterEntity(string key) => Parameters.TryGetValue(key, out var value) ? new Parameter { Title = key, Value = value } : null;

        /// <summary>A user parameter as an entity holding its default value; null when the techno holds none of that name.</summary>
        public Parameter GetParameterUserEntity(string key) => UserParameters.TryGetValue(key, out var value) ? new Parameter { Title = key, Value = value } : null;

        public TechnoOption GetOptionValue(string key) => Options.TryGetValue(key, out var option) ? option : null;
    }
}
