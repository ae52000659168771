/*
 * Declares a handler delegate for SPVentilationRowClicEventArgs and an internal two-value enum,
 * Header or Row.
 */
using System.Windows.Forms;


namespace ElnoRa.Data
{
    public delegate void SPVentilationRowClicEventHandler(object sender, SPVentilationRowClicEventArgs e);

    internal enum SPVentilationRowType { Header, Row }
}
