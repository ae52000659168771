// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
namespace CrystalDecisions.Windows.Forms
{
    public delegate void NavigateEventHandler(object source, NavigateEventArgs e);
}
