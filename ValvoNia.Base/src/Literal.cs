using System;

namespace ValvoNia.Base
{
    /// <summary>
    /// SQL fragments that feedback queries append to their WHERE clause (read through
    /// <c>using static ValvoNia.Base.Literal</c> in NormeLin.Plm's FeedbackFbkCsl_Factory).
    /// </summary>
    public static class Literal
    {
        /// <summary>Keeps the workstations of the company bound as @CPYID (WORKSTATION_WKS.WKS_CPY).</summary>
        public const string _and_WORKSTATION_WKS_COMPANY = " AND WKS_CPY = @CPYID ";

        /// <summary>The historic-process filter on TASK_FFC; its text did not come with the commit and nothing in the tree spells it.</summary>
        public static string _and_TASK_FFC_HISTORIC_PROCESS
        {
            get { throw new NotSupportedException("Literal._and_TASK_FFC_HISTORIC_PROCESS: its body did not come with the commit"); }
        }
    }
}
