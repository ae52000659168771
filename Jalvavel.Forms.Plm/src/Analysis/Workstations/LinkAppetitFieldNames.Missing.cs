// LinkAppetitFieldNames, in no part: the column names of the bar time comparison grid that BuildWorkstationsFbkColumns reads (another version); written from that caller. No query or table of this tree gives these names, so each read throws and the grid stops at run there.
using System;

namespace Jalvavel.Forms.Plm.Analysis.Workstations
{
    internal static class LinkAppetitFieldNames
    {
        internal static string BarFieldQuery => throw new NotSupportedException("LinkAppetitFieldNames.BarFieldQuery: its value did not come with the commit");
        internal static string BarSqlDiffTime => throw new NotSupportedException("LinkAppetitFieldNames.BarSqlDiffTime: its value did not come with the commit");
        internal static string FieldName => throw new NotSupportedException("LinkAppetitFieldNames.FieldName: its value did not come with the commit");
        internal static string SqlFieldQuery => throw new NotSupportedException("LinkAppetitFieldNames.SqlFieldQuery: its value did not come with the commit");
    }
}
