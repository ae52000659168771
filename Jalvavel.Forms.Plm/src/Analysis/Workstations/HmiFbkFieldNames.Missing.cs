// HmiFbkFieldNames, in no part: the column names of the HMI feedback grids (workstation filter, bars, operations) that BuildWorkstationsFbkColumns reads (another version); written from that caller. No query or table of this tree gives these names, so each read throws and the grid stops at run there.
using System;

namespace Jalvavel.Forms.Plm.Analysis.Workstations
{
    internal static class HmiFbkFieldNames
    {
        internal static string BarState => throw new NotSupportedException("HmiFbkFieldNames.BarState: its value did not come with the commit");
        internal static string BarStateId => throw new NotSupportedException("HmiFbkFieldNames.BarStateId: its value did not come with the commit");
        internal static string CmbRefCalTime => throw new NotSupportedException("HmiFbkFieldNames.CmbRefCalTime: its value did not come with the commit");
        internal static string ComAlmStatusImage => throw new NotSupportedException("HmiFbkFieldNames.ComAlmStatusImage: its value did not come with the commit");
        internal static string ComThirdPartComment => throw new NotSupportedException("HmiFbkFieldNames.ComThirdPartComment: its value did not come with the commit");
        internal static string DepName => throw new NotSupportedException("HmiFbkFieldNames.DepName: its value did not come with the commit");
        internal static string DowOpeTime => throw new NotSupportedException("HmiFbkFieldNames.DowOpeTime: its value did not come with the commit");
        internal static string DowWksTime => throw new NotSupportedException("HmiFbkFieldNames.DowWksTime: its value did not come with the commit");
        internal static string EmpName => throw new NotSupportedException("HmiFbkFieldNames.EmpName: its value did not come with the commit");
        internal static string Id => throw new NotSupportedException("HmiFbkFieldNames.Id: its value did not come with the commit");
        internal static string LotTime => throw new NotSupportedException("HmiFbkFieldNames.LotTime: its value did not come with the commit");
        internal static string OpeComName => throw new NotSupportedException("HmiFbkFieldNames.OpeComName: its value did not come with the commit");
        internal static string OpeDwgName => throw new NotSupportedException("HmiFbkFieldNames.OpeDwgName: its value did not come with the commit");
        internal static string OpeJobName => throw new NotSupportedException("HmiFbkFieldNames.OpeJobName: its value did not come with the commit");
        internal static string OpeOtyName => throw new NotSupportedException("HmiFbkFieldNames.OpeOtyName: its value did not come with the commit");
        internal static string OpePhaseName => throw new NotSupportedException("HmiFbkFieldNames.OpePhaseName: its value did not come with the commit");
        internal static string OpeWsName => throw new NotSupportedException("HmiFbkFieldNames.OpeWsName: its value did not come with the commit");
        internal static string TotTime => throw new NotSupportedException("HmiFbkFieldNames.TotTime: its value did not come with the commit");
        internal static string WksId => throw new NotSupportedException("HmiFbkFieldNames.WksId: its value did not come with the commit");
        internal static string WksName => throw new NotSupportedException("HmiFbkFieldNames.WksName: its value did not come with the commit");
        internal static string Y_C1Time => throw new NotSupportedException("HmiFbkFieldNames.Y_C1Time: its value did not come with the commit");
        internal static string Y_C4Time => throw new NotSupportedException("HmiFbkFieldNames.Y_C4Time: its value did not come with the commit");
    }
}
