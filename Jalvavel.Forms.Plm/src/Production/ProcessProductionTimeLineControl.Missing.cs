// Written piece (no part holds it), from its callers (the send-to-production screen's loads): another build's timeline of the processing rows.
using System;
using System.Windows.Forms;
using NormeLin.Plm.Production;

namespace Jalvavel.Forms.Plm.Production
{
    /// <summary>
    /// The timeline of the send-to-production screen, loaded with the screen's processing rows. No piece shows how
    /// it draws them, so loading throws.
    /// </summary>
    public class ProcessProductionTimeLineControl : UserControl
    {
        public void LoadAllData(Processing_Table processingTable)
        {
            throw new NotImplementedException("ProcessProductionTimeLineControl.LoadAllData: the timeline of the processing rows is in no part");
        }
    }
}
