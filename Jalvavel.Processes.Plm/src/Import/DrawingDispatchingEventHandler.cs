/*
 * Handler signature returning a bool; with several subscribers, only the last result returns.
 */
using ValvoNia.Base.TradCombos;

namespace Jalvavel.Processes.Plm.Import
{
    public delegate bool DrawingDispatchingEventHandler(object sender, DrawingDispatchingEventArgs e);
}
