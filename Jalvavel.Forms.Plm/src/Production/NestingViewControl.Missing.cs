// Written piece (no part holds it), from its callers (the send-to-production screen's loads): another build's view of the order's nestings.
using System;
using System.Windows.Forms;
using NormeLin.Plm.Nesting;

namespace Jalvavel.Forms.Plm.Production
{
    /// <summary>
    /// The view of the order's nestings in the send-to-production screen. No piece shows how it shows or clears
    /// them, so both throw.
    /// </summary>
    public class NestingViewControl : UserControl
    {
        public void LoadData(Nesting_Table nestingTable)
        {
            throw new NotImplementedException("NestingViewControl.LoadData: the nesting view is in no part");
        }

        public void ClearData()
        {
            throw new NotImplementedException("NestingViewControl.ClearData: the nesting view is in no part");
        }
    }
}
