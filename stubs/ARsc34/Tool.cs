// Stand-in for ARsc34.Tool of the CAM program's resource-editor automation API (no registry serves it); only the members the
// project calls. It keeps what it is given and answers from it.
using System.Collections.Generic;

namespace ARsc34
{
    public class Tool
    {
        public string IdentString { get; set; }

        public ToolClass ToolClass { get; set; }

        public Tool SlaveTool { get; set; }

        // The 3.8 library reads a slave tool's identifier from it.
        public string Diameter { get; set; }

        public object Comment { get; set; }

        // Parameters by the key the caller indexes with.
        public Dictionary<object, Parameter> Parameters { get; } = new Dictionary<object, Parameter>();

        public Parameter this[object key] => Parameters.TryGetValue(key, out var p) ? p : null;
    }
}
