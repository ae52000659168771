// TvBundleStock: the bundle stock tree the base nesting manager docks (FormNestingManager.27 makes it, fills the dock
// with it and translates it); in no part, written from that caller: a control with no members of its own that the base
// manager calls (the linear manager's LoadTv is left to its own family).
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class TvBundleStock : UserControl
    {
    }
}
