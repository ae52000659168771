using System;

namespace NormeLin.Plm.GED
{
    // The document-management (GED) folder names of another version, which 083's ExportOptions lists as its field names;
    // no part holds the class and nothing shows their values.
    public static partial class GED_Factory
    {
        public static string RepertoireLot => throw new NotSupportedException("GED_Factory.RepertoireLot: its value did not come with the commit");

        public static string RepertoireDoc => throw new NotSupportedException("GED_Factory.RepertoireDoc: its value did not come with the commit");

        public static string RepertoireArchive => throw new NotSupportedException("GED_Factory.RepertoireArchive: its value did not come with the commit");
    }
}
