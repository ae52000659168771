// Stand-in for AgiFormats.AgiInfos of the CAM program's AGI job-file library (3.8) (no registry serves it); only the members the project
// calls. It keeps what it is given and answers from it; it computes no nesting.
using System.Collections.Generic;

namespace AgiFormats
{
    public class AgiInfos
    {
        public Dictionary<string, object> Fields { get; } = new Dictionary<string, object>();

        public object GetFieldValue(string name) => Fields.TryGetValue(name, out var value) ? value : null;

        public void SetFieldValue(string name, object value) => Fields[name] = value;
    }
}
