// Written piece (no part holds it), from its callers (the project analysis screen FormProjectAnalysis and its manager): the review (bilan) tab.
using System;
using System.Windows.Forms;
using Jalvavel.Processes.Plm.Analysis;

namespace Jalvavel.Forms.Plm.Analysis
{
    /// <summary>
    /// The review tab of the project analysis screen: it loads the review and the production review for the filter the
    /// manager hands it. No piece here shows its panels or the loads' work: they throw.
    /// </summary>
    public class BilanAnalysisControl : UserControl
    {
        /// <summary>Raised when the production review must be loaded again.</summary>
        public event EventHandler BilanProductionReloadRequired;

        /// <summary>No load runs here (the loads throw), so it is never busy.</summary>
        public bool IsBusy => false;

        public void Initialize()
        {
            throw new NotImplementedException("The review panels: no piece shows them.");
        }

        public void StartLoad(BilanAnalysisLoaderArgs args)
        {
            throw new NotImplementedException("The review load: no piece shows its work.");
        }

        public void StartBilanProductionLoad(BilanAnalysisLoaderArgs args)
        {
            throw new NotImplementedException("The production review load: no piece shows its work.");
        }

        public void CancelLoading()
        {
            throw new NotImplementedException("No piece shows the review load to cancel.");
        }
    }
}
