/*
 * Adds the purchase-request filter buttons (All, OnlyExpress, OnlyNormals) and the title for a
 * selector over PurchaseRequestFilter. Icons are loaded by enum name from embedded resources, and
 * the shortcuts run from Ctrl+Shift+F2 to F4. The title resource is the same one the stock-orders
 * selector uses.
 */
using ZalneBex.Enums.Stock;

namespace ElnoRa.Data.Alridex.Stock
{
    public class StockPurchaseRequestsSelector : EnumSelectorItem<PurchaseRequestFilter>
    {
        private System.Resources.ResourceManager _resourceManager;

        public StockPurchaseRequestsSelector()
        {
        }

        protected override void ButtonNeeded()
        {
            if (this._resourceManager == null)
            {
                // The manager is created once, on the first build. Resources are found under the
                // runtime type's full name in this class's assembly.
                this._resourceManager = new System.Resources.ResourceManager(base.GetType().FullName, typeof(StockPurchaseRequestsSelector).Assembly);
            }
            PurchaseRequestFilter valeur = PurchaseRequestFilter.All;

            base.AddNewButton(valeur, this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF2, false);

            valeur = PurchaseRequestFilter.OnlyExpress;
            base.AddNewButton(valeur, this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF3, false);


            valeur = PurchaseRequestFilter.OnlyNormals;
            base.AddNewButton(valeur, this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF4, false);
        }

        protected override string GetTitle()
        {
            return System.Resources.Controls.title_Filter_StockOrder_Selection;
        }
    }
}
