// Written piece (no part holds it), from its callers (the send-to-production screen's loads): another build's sort/filter list of the production.
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Production
{
    /// <summary>
    /// The sort and filter list of the send-to-production screen. No piece shows where its list comes from, so
    /// loading it throws.
    /// </summary>
    public class ProcessProductionSortViewControl : UserControl
    {
        public void LoadFilterSortListData()
        {
            throw new NotImplementedException("ProcessProductionSortViewControl.LoadFilterSortListData: the sort and filter list is in no part");
        }
    }
}
