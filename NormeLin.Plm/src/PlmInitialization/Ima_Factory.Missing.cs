using System;

namespace NormeLin.Work.PlmInitialization
{
    // The scan folder of another version's PLM initialization, which 083's ExportOptions lists as a field name; no part
    // holds the NormeLin.Work namespace and nothing shows its value.
    public static partial class Ima_Factory
    {
        public static string RepertoireScan => throw new NotSupportedException("Ima_Factory.RepertoireScan: its value did not come with the commit");
    }
}
