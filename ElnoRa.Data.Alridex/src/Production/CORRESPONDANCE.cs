/*
 * Two delegate signatures for production events: an entity change and starting a workstation
 * display.
 */
using NormeLin.Plm;
using Jalvavel.Processes.Plm.Production;

namespace ElnoRa.Data.Alridex.Production
{
    public delegate void ProductionEntityChangedEventHandler(object sender, ProductionEntityChangedEventArgs e);

    public delegate void StartDisplayWsEventHandler(object sender, StartDisplayWsEventArgs e);
}
