// Stand-in for ARsc40 (the CAM engine's resource editor automation library, 4.x), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace ARsc40
{
    /// <summary>A tool: its codes, sizes, fixation angles, post-processor parameters and slave tool.</summary>
    public class Tool
    {
        public int ClassToolCode { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>The tool's title (the 4.1.2 R1 resource editor (178) reads it as the tool's description).</summary>
        public string Title { get; set; }
        /// <summary>The string the drafter identifies the tool by (the 4.1.3 drafter (042) reads it).</summary>
        public string IdentString { get; set; }
        public double Diameter { get; set; }
        public double Width { get; set; }
        public FixationAngleList FixationAngleList { get; } = new FixationAngleList();
        public bool HasFixationAngles => FixationAngleList.Count > 0;
        public List<Parameter> PPCParameters { get; } = new List<Parameter>();
        public int NbPPCParameters => PPCParameters.Count;
        public string AdditionalIdentString { get; set; } = string.Empty;
        public Tool SlaveTool { get; set; }
        /// <summary>The tool's simple parameters by name (depth, diameter, fixation angles ...).</summary>
        public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();

        /// <summary>A simple parameter by its name; null when the tool holds none of that name.</summary>
        public object get_Parameter(string name) => name != null && Parameters.TryGetValue(name, out object value) ? value : null;

        /// <summary>The post-processor parameter by its number, from 1.</summary>
        public Parameter get_PPCParameter(int number) => number >= 1 && number <= PPCParameters.Count ? PPCParameters[number - 1] : null;
    }
}
