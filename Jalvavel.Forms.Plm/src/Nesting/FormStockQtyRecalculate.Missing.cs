// FormStockQtyRecalculate: the stock-quantity recalculation dialog the plate nesting manager (.OnBeforeDeleteOptimizeCutting) shows, as a task, after the
// stock quantities were updated; the form is in no part. Written from its caller: only the member called, which throws (its
// work is in no piece).
namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class FormStockQtyRecalculate
    {
        internal static void ShowFormStockQtyRecalculate(System.Windows.Forms.IWin32Window owner) => throw new System.NotImplementedException("the stock-quantity recalculation form is in no part");
    }
}
