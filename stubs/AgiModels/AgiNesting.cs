// Stand-in for AgiModels.AgiNesting of the CAM program's automation API (no registry serves it); only the members the project calls.
using System.Collections.Generic;

namespace AgiModels
{
    // A nesting (one sheet layout): its format, the part positions on it, its nest results and its info fields.
    public class AgiNesting
    {
        public string Key { get; set; }

        public string Name { get; set; }

        public string Filename { get; set; }

        public string FormatKey { get; set; }

        public AgiFormat Format { get; set; }

        public int multiplicity { get; set; } = 1;

        public AgiPositions Positions { get; } = new AgiPositions();

        public List<AgiNestResult> NestResults { get; } = new List<AgiNestResult>();

        public AgiInfos NestInfos { get; } = new AgiInfos();

        // An info field's value as text (null when the field was never set).
        public string this[string fieldName]
        {
            get { return NestInfos.GetFieldValue(fieldName)?.ToString(); }
        }
    }
}
