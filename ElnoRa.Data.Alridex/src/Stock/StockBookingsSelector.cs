/*
 * Builds the four booking-filter buttons and the title for a selector over BookingFilter, using
 * the EnumSelectorItem base class. ButtonNeeded adds one button per filter value. Each button
 * takes its icon from embedded resources, keyed by the enum value's name, and gets a shortcut from
 * Ctrl+Shift+F2 to F5. A missing or non-icon resource gives a null icon, because of the "as" cast.
 */
using ZalneBex.Enums.Stock;

namespace ElnoRa.Data.Alridex.Stock
{
    public class StockBookingsSelector : EnumSelectorItem<BookingFilter>
    {
        private System.Resources.ResourceManager _resourceManager;

        public StockBookingsSelector()
        {          
        }

        protected override void ButtonNeeded()
        {
            // The manager is created on the first build and reused on later calls. Its base name
            // is the runtime type's full name, so a subclass reads resources stored under its own
            // name. The lookup is made in the assembly that holds StockOrdersSelector.
            if (this._resourceManager == null)
            {
                this._resourceManager = new System.Resources.ResourceManager(base.GetType().FullName, typeof(StockOrdersSelector).Assembly);
            }

            BookingFilter valeur = BookingFilter.All;

            base.AddNewButton(valeur, this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF2, false);

            valeur = BookingFilter.OnlyUnsatisfied;
            base.AddNewButton(valeur, this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF3, false);


            valeur = BookingFilter.OnlySatisfied;
            base.AddNewButton(valeur, this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF4, false);

            valeur = BookingFilter.OnlyPartiallySatisfied;
            base.AddNewButton(valeur, this._resourceManager.GetObject(valeur.ToString()) as System.Drawing.Icon, DevComponents.DotNetBar.eShortcut.CtrlShiftF5, false);
        }

        protected override string GetTitle()
        {
            return System.Resources.Controls.title_Filter_Bookings;
        }
    }
}
