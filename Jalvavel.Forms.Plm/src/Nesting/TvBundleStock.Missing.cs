// TvBundleStock: the bundle stock tree the base nesting manager docks (FormNestingManager.BuildPreviewControl makes it, fills the dock
// with it and translates it); in no part, written from that caller: a control with no members of its own that the base
// manager calls, and the filling the linear nesting screen asks of it (LoadTv), which no piece shows, so it throws.
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class TvBundleStock : UserControl
    {
        public void LoadTv(NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewTable optimizeCuttingViewTable, NormeLin.Plm.Bundle_Nesting.Bundle_Nesting_Table bundleNestingTable, NormeLin.Base.Storage.Storage_Table storageTable)
        {
            throw new System.NotImplementedException("TvBundleStock.LoadTv: no piece shows how the bundle stock tree is filled");
        }
    }
}
