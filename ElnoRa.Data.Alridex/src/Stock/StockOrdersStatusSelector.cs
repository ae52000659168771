/*
 * Offers order-status filter buttons (All, UnSatisfied, Satisfied) and lets the user select more
 * than one of them. Selection is tracked in the inherited bradavanSelectedValues collection.
 * ManageMultiSelection toggles a value in or out of that collection, but the last remaining value
 * cannot be removed.
 */
using ValvoNia.Base.Extensions;
using ZalneBex.Enums.Stock;
using System;
using System.ComponentModel;

namespace ElnoRa.Data.Alridex.Stock
{
    [Description("Permet de sélectionner un filtre sur le statut d'une commande.")]
    public class StockOrdersStatusSelector : EnumSelectorItem<OrderStatusFilter>
    {
        private System.Resources.ResourceManager _resourceManager;

        public StockOrdersStatusSelector()
        {
        }

        protected override void ButtonNeeded()
        {
            if (this._resourceManager == null)
            {
                this._resourceManager = new System.Resources.ResourceManager(base.GetType().FullName, typeof(StockOrdersSelector).Assembly);
            }

            OrderStatusFilter valeur = OrderStatusFilter.All;

            // Unlike the other filter selectors, this one passes an explicit label taken from
            // GetTradEnumKeyWord. Its shortcuts run from Ctrl+Shift+F7 to F9 rather than F2 to F5.
            base.AddNewButton(valeur, valeur.GetTradEnumKeyWord(), this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF7, false);

            valeur = OrderStatusFilter.UnSatisfied;
            base.AddNewButton(valeur, valeur.GetTradEnumKeyWord(), this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF8, false);

            valeur = OrderStatusFilter.Satisfied;
            base.AddNewButton(valeur, valeur.GetTradEnumKeyWord(), this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF9, false);
        }

        protected override string GetTitle()
        {
            return System.Resources.Controls.title_Filter_Status;
        }

        /// <summary>
        /// Returns true only when the selection changed. For example, with {All, Satisfied}
        /// selected, clicking Satisfied removes it and returns true. With only {All} selected,
        /// clicking All leaves it in place and returns false, so at least one value always stays
        /// selected.
        /// </summary>
        protected override bool ManageMultiSelection(OrderStatusFilter newValue)
        {
            bool result = false;
            if (this.bradavanSelectedValues.Contains(newValue))
            {
                if (this.bradavanSelectedValues.Count > 1)
                {
                    this.bradavanSelectedValues.Remove(newValue);
                    result = true;
                }
            }
            else
            {
                this.bradavanSelectedValues.Add(newValue);
                result = true;
            }
            return result;
        }
    }
}
