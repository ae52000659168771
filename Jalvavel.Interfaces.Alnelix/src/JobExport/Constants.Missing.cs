// The column names of the nesting parts table that the job export reads (Export.Run: a part's code, position, job,
// expanded path, work centre, job quantity, weight and planning M-code), written from that caller: no part holds them,
// and 030's Nesting_Factory.GetNestingParts (another version) answers no part columns. Their names did not come.
using System;

namespace Jalvavel.Interfaces.Alnelix.JobExport
{
    internal static class Constants
    {
        public static string PartCode => throw NotCome(nameof(PartCode));
        public static string PartPosition => throw NotCome(nameof(PartPosition));
        public static string PartJob => throw NotCome(nameof(PartJob));
        public static string PartExpandFralsaPath => throw NotCome(nameof(PartExpandFralsaPath));
        public static string PartWorkCenter => throw NotCome(nameof(PartWorkCenter));
        public static string PartQteJob => throw NotCome(nameof(PartQteJob));
        public static string PartWeight => throw NotCome(nameof(PartWeight));

        internal static NotSupportedException NotCome(string name)
        {
            return new NotSupportedException("The nesting parts table's column " + name + ": its name did not come with the commit");
        }
    }

    internal static class ExportConstants
    {
        public static string Planning_CodeM => throw Constants.NotCome(nameof(Planning_CodeM));
    }
}
