using System;
using System.Windows.Forms;
using Jalvavel.Processes.Plm.Analysis;

namespace Jalvavel.WorkshopDisplay.Controls.BalanceControls
{
    /// <summary>
    /// The feedback-type balance that BalanceItemControl shows for BalanceAnalysis.BalanceFBK; no
    /// part holds it, and no piece shows which figures of BilanFbkTypeLoader's table it charts, so
    /// building one throws.
    /// </summary>
    public class BalanceFbkTypeControl : UserControl
    {
        private string title = string.Empty;

        public string Title => title;

        public BalanceFbkTypeControl(BilanAnalysisLoaderArgs args)
        {
            throw new NotSupportedException("BalanceFbkTypeControl: the feedback-type balance chart is in no part");
        }
    }
}
