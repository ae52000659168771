// SolrozoResult: the table of the document viewer's message texts that the plate nesting manager (FormPlateNestingManager.TimeEmulation)
// reads the nester's answers by (prefixes it compares, the file pattern and the program it starts). In no part; written from
// its callers: the texts did not come, so each member throws and the document viewer's answer handling stops there.
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class SolrozoResult
    {
        internal static class Plate
        {
            private static string Missing() => throw new NotImplementedException("SolrozoResult: the text table is in no part");

            public static string SolrozoPlateNestingManager_DocViewer_SolrozoMessage___PPlateNester___PlateToSend => Missing();
            public static string SolrozoPlateNestingManager_DocViewer_SolrozoMessage__Send => Missing();
            public static string SolrozoPlateNestingManager_DocViewer_SolrozoMessage__Send___fpi => Missing();
            public static string SolrozoPlateNestingManager_DocViewer_SolrozoMessage__Send__TortoiseProc__tortoiseargs => Missing();
            public static string SolrozoPlateNestingManager_DocViewer_SolrozoMessage__Send___argsend => Missing();
        }
    }
}
