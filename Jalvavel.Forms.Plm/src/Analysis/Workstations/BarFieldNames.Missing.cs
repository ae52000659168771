// BarFieldNames, in no part: the bar column names of the bars grid that BuildWorkstationsFbkColumns reads (another version); written from that caller. No query or table of this tree gives these names, so each read throws and the grid stops at run there.
using System;

namespace Jalvavel.Forms.Plm.Analysis.Workstations
{
    internal static class BarFieldNames
    {
        internal static string Overageddetect => throw new NotSupportedException("BarFieldNames.Overageddetect: its value did not come with the commit");
        internal static string Updated => throw new NotSupportedException("BarFieldNames.Updated: its value did not come with the commit");
    }
}
