/*
 * Shows purchase-request status filter buttons whose layout and set of buttons depend on Mode.
 * Changing Mode clears the buttons and rebuilds them through ButtonNeeded. ButtonNeeded sets the
 * layout orientation before adding any buttons. As in the order-status selector, multi-selection
 * toggles values but never removes the last selected one.
 */
using ValvoNia.Base.Extensions;
using ZalneBex.Enums.Stock;
using System.ComponentModel;

namespace ElnoRa.Data.Alridex.Stock
{
    public class StockPurchaseRequestsStatusSelector : EnumSelectorItem<PurchaseRequestStatusFilter>
    {
        private System.Resources.ResourceManager _resourceManager;

        /// <summary>
        /// This field's value decides whether the None button exists at all. It is read on every
        /// call to ButtonNeeded.
        /// </summary>
        private StockPurchaseRequestsStatusSelectorMode _mode;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public StockPurchaseRequestsStatusSelectorMode Mode
        {
            get
            {
                return this._mode;
            }
            set
            {
                // The rebuild runs only when the value actually changes. It clears the buttons
                // first, because ButtonNeeded only adds buttons and would otherwise duplicate
                // them.
                if (this._mode != value)
                {
                    this._mode = value;
                    base.ClearButtons();
                    this.ButtonNeeded();
                }
            }
        }

        public StockPurchaseRequestsStatusSelector()
        {
        }

        protected override void ButtonNeeded()
        {
            if (this._resourceManager == null)
            {
                this._resourceManager = new System.Resources.ResourceManager(base.GetType().FullName, typeof(StockPurchaseRequestsSelector).Assembly);
            }
            // Any mode other than Horizontal lays the buttons out vertically and adds a leading
            // None button on Ctrl+Shift+F7. Horizontal mode leaves that button out, so only the F8
            // and F9 buttons appear.
            if (!(this.Mode == StockPurchaseRequestsStatusSelectorMode.Horizontal))
            {
                base.SetLayoutOrientation(DevComponents.DotNetBar.eOrientation.Vertical);

                PurchaseRequestStatusFilter valeur = PurchaseRequestStatusFilter.None;

                base.AddNewButton(valeur, valeur.GetTradEnumKeyWord(), this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF7, false);
            }
            else
            {
                base.SetLayoutOrientation(DevComponents.DotNetBar.eOrientation.Horizontal);
            }

            // These two buttons are added in every mode, after the optional None button.
            PurchaseRequestStatusFilter valeur2 = PurchaseRequestStatusFilter.PartialRealized;

            base.AddNewButton(valeur2, valeur2.GetTradEnumKeyWord(), this._resourceManager.GetObject(valeur2.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF8, false);

            valeur2 = PurchaseRequestStatusFilter.Total;

            base.AddNewButton(valeur2, valeur2.GetTradEnumKeyWord(), this._resourceManager.GetObject(valeur2.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF9, false);
        }

        protected override string GetTitle()
        {
            return System.Resources.Controls.title_Filter_StockOrder_Status;
        }

        /// <summary>
        /// This returns false, with no change, when the user deselects the only selected value. For
        /// example, clicking Total while {Total} is selected leaves it selected. Clicking Total
        /// while {PartialRealized, Total} is selected removes Total and returns true.
        /// </summary>
        protected override bool ManageMultiSelection(PurchaseRequestStatusFilter newValue)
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
