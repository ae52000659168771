// Stand-in for ARsc34.Techno of the CAM program's resource-editor automation API (no registry serves it); only the members the
// project calls. It keeps what it is given and answers from it.
using System.Collections.Generic;

namespace ARsc34
{
    public class Techno
    {
        public string Name { get; set; }

        public bool Loaded { get; private set; }

        public ToolClassList ToolClassList { get; } = new ToolClassList();

        public Turret Turret { get; } = new Turret();

        public ToolAffectationEx ToolAffectationEx { get; set; }

        public Dictionary<string, Parameter> Parameters { get; } = new Dictionary<string, Parameter>();

        public Dictionary<string, Parameter> UserParameters { get; } = new Dictionary<string, Parameter>();

        public Dictionary<string, MaterialParameter> MaterialParameters { get; } = new Dictionary<string, MaterialParameter>();

        public bool Load() => Loaded = true;

        public Parameter GetParameter(string key) => Parameters.TryGetValue(key, out var p) ? p : null;

        public Parameter GetUserParameter(string key) => UserParameters.TryGetValue(key, out var p) ? p : null;

        public MaterialParameter GetMaterialParameter(string key) => MaterialParameters.TryGetValue(key, out var p) ? p : null;
    }
}
