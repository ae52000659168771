using System;
using System.Windows.Forms;
using Jalvavel.Processes.Plm.Analysis;

namespace Jalvavel.WorkshopDisplay.Controls.BalanceControls
{
    /// <summary>
    /// The operations balance that BalanceItemControl shows for BalanceAnalysis.BalanceOperation; no
    /// part holds it. Its loader (BilanOperationsLoader) hands back a costing table whose chart no
    /// piece shows, so building one throws.
    /// </summary>
    public class BalanceOperationControl : UserControl
    {
        private string title = string.Empty;

        public string Title => title;

        public BalanceOperationControl(BilanAnalysisLoaderArgs args)
        {
            throw new NotSupportedException("BalanceOperationControl: the operations balance chart is in no part");
        }
    }
}
