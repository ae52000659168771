// Written piece (no part holds it), from its callers (the send-to-production screen's load): another build's quantity filter bar.
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Production
{
    /// <summary>
    /// The quantity filter bar of the send-to-production screen; the load enables it and lets its value change once
    /// the data are in. No piece reads EnableChange, so it is only held.
    /// </summary>
    public class FilterBar : UserControl
    {
        public bool EnableChange { get; set; }
    }
}
