using System;

namespace NormeLin.Plm.Report.Report_Production_Tooling
{
    /// <summary>
    /// Business case kinds of the order rounds; Report_Production_Tooling_Factory writes the order
    /// kind's id into its query. Which id that is did not come with the commit and nothing in the
    /// tree gives it: it throws NotSupportedException when reached.
    /// </summary>
    internal static class BusinessCaseDetail
    {
        public static int COMM_ORDER_TYPE
        {
            get { throw new NotSupportedException("BusinessCaseDetail.COMM_ORDER_TYPE: its body did not come with the commit"); }
        }
    }
}
