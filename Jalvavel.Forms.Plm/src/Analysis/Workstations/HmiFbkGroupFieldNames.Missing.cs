// HmiFbkGroupFieldNames, in no part: the column names of the bar composition grid that BuildWorkstationsFbkColumns reads (another version); written from that caller. No query or table of this tree gives these names, so each read throws and the grid stops at run there.
using System;

namespace Jalvavel.Forms.Plm.Analysis.Workstations
{
    internal static class HmiFbkGroupFieldNames
    {
        internal static string _CDgcDetailsBarId => throw new NotSupportedException("HmiFbkGroupFieldNames._CDgcDetailsBarId: its value did not come with the commit");
        internal static string _CDgcSettingId => throw new NotSupportedException("HmiFbkGroupFieldNames._CDgcSettingId: its value did not come with the commit");
    }
}
