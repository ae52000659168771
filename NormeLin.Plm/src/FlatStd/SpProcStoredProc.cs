using System;

namespace NormeLin.Plm.FlatStd
{
    /// <summary>
    /// Names of the stored procedures FlatStd_Factory loads flat standards with (all rows; rows of
    /// one company, with the name of its company id parameter). The names did not come with the
    /// commit and nothing in the tree spells them: each one throws NotSupportedException when reached.
    /// </summary>
    internal static class SpProcStoredProc
    {
        public static string GetFlatStdAll
        {
            get { throw new NotSupportedException("SpProcStoredProc.GetFlatStdAll: its body did not come with the commit"); }
        }

        public static string GetFlatStdById
        {
            get { throw new NotSupportedException("SpProcStoredProc.GetFlatStdById: its body did not come with the commit"); }
        }

        public static string GetFlatStdById_iIdCompany
        {
            get { throw new NotSupportedException("SpProcStoredProc.GetFlatStdById_iIdCompany: its body did not come with the commit"); }
        }
    }
}
