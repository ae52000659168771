using ZalneBex.Enums.Stock;

namespace ElnoRa.Data.Alridex.Stock
{
    public class StockOrdersSelector : EnumSelectorItem<OrderFilter>
    {
        private System.Resources.ResourceManager _resourceManager;

        public StockOrdersSelector()
        {
        }

        protected override void ButtonNeeded()
        {
            // The manager is created lazily on the first build, so later rebuilds reuse it.
            // Resources are looked up under this runtime type's full name, so the icons must be
            // embedded under that name in this assembly.
            if (this._resourceManager == null)
            {
                this._resourceManager = new System.Resources.ResourceManager(base.GetType().FullName, typeof(StockOrdersSelector).Assembly);
            }
            OrderFilter valeur = OrderFilter.All;

            base.AddNewButton(valeur, this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF2, false);

            valeur = OrderFilter.OnlyUnsatisfied;
            base.AddNewButton(valeur, this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF3, false);


            valeur = OrderFilter.OnlySatisfied;
            base.AddNewButton(valeur, this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF4, false);

            valeur = OrderFilter.OnlyPartiallySatisfied;
            base.AddNewButton(valeur, this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF5, false);
        }

        protected override string GetTitle()
        {
            return System.Resources.Controls.title_Filter_StockOrder_Selection;
        }
    }
}
