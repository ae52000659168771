// Written piece (no part holds it), from its callers (the send-to-production screen's loads): another build's view of a nesting's details.
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Production
{
    /// <summary>
    /// The view of a nesting's details in the send-to-production screen. No piece shows how it clears them, so
    /// clearing throws.
    /// </summary>
    public class NestingDetailsViewControl : UserControl
    {
        public void ClearData()
        {
            throw new NotImplementedException("NestingDetailsViewControl.ClearData: the nesting details view is in no part");
        }
    }
}
