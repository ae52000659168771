// Stand-in for AgiModels.AgiInfos of the CAM program's automation API (no registry serves it); only the members the project calls.
using System.Collections.Generic;

namespace AgiModels
{
    // The named info fields of a nesting or part.
    public class AgiInfos
    {
        public Dictionary<string, object> Fields { get; } = new Dictionary<string, object>();

        public void SetFieldValue(string fieldName, object value)
        {
            Fields[fieldName] = value;
        }

        public object GetFieldValue(string fieldName)
        {
            object value;
            return Fields.TryGetValue(fieldName, out value) ? value : null;
        }
    }
}
