/*
 * Supplies the buttons and title for a selector over InventoryView values, built on
 * EnumSelectorItem. ButtonNeeded sets up a shared resource manager the first time it runs, then
 * adds one button per value, each with a translated label from TradEnumValue, an icon looked up by
 * the value's name and a function-key shortcut.
 */
using ElnoRa;
using Jalvavel.Processes.Plm;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevComponents.DotNetBar;


namespace ElnoRa.Data.Alridex.Inventory
{
    [Description("Permet de sélectionner une vue de Inventory (famille, affaire, ...).")]
    public sealed class InventoryViewSelector : EnumSelectorItem<InventoryView>
    {

        /// <summary>
        /// Static, so one resource manager is built on first use and shared by every instance of
        /// this selector.
        /// </summary>
        private static System.Resources.ResourceManager? s_rm;
        /// <summary>
        /// Constructeur pas défaut
        /// </summary>
        public InventoryViewSelector() : base()
        {
        }


        /// <summary>
        /// Construit les boutons
        /// </summary>
        protected override void ButtonNeeded()
        {
            s_rm ??= new System.Resources.ResourceManager("ElnoRa.Data.Plm.Inventory", typeof(InventoryViewSelector).Assembly);
            // Buttons are added in the order Any, Created, Started, Closed, on F1 to F4, and "as
            // Icon" leaves the icon null when the stored object is not an Icon.
            AddNewButton(InventoryView.Any, TradEnumValue(InventoryView.Any), s_rm.GetObject(InventoryView.Any.ToString()) as Icon, eShortcut.F1, false);
            AddNewButton(InventoryView.Created, TradEnumValue(InventoryView.Created), s_rm.GetObject(InventoryView.Created.ToString()) as Icon, eShortcut.F2, false);
            AddNewButton(InventoryView.Started, TradEnumValue(InventoryView.Started), s_rm.GetObject(InventoryView.Started.ToString()) as Icon, eShortcut.F3, false);
            AddNewButton(InventoryView.Closed, TradEnumValue(InventoryView.Closed), s_rm.GetObject(InventoryView.Closed.ToString()) as Icon, eShortcut.F4, false);
        }


        /// <summary>
        /// Renvoi le titre
        /// </summary>
        protected override string GetTitle()
        {
            return "Stock";
        }



    }
}
