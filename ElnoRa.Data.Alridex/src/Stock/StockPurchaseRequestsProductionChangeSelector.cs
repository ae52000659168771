/*
 * Offers two buttons over PurchaseRequestProductionChangeFilter, for purchase requests without and
 * with change, on F10 and F11, under a fixed title. ButtonNeeded creates the resource manager on
 * its first call and reuses it afterwards.
 */
using ElnoRa;
using ZalneBex.Enums.Stock;
using System.Drawing;

namespace ElnoRa.Data.Alridex.Stock
{
    public class StockPurchaseRequestsProductionChangeSelector : EnumSelectorItem<PurchaseRequestProductionChangeFilter>
    {
        private System.Resources.ResourceManager m_rm;
        /// <summary>
        /// Constructeur pas défaut
        /// </summary>
        public StockPurchaseRequestsProductionChangeSelector() : base()
        {
        }


        /// <summary>
        /// Construit les boutons
        /// </summary>
        protected override void ButtonNeeded()
        {
            m_rm ??= new System.Resources.ResourceManager(this.GetType().FullName, typeof(StockPurchaseRequestsProductionChangeSelector).Assembly);
            // These labels are fixed French strings, and the icons are looked up by the value name
            // in resources named after the runtime type.
            AddNewButton(PurchaseRequestProductionChangeFilter.OnlyNoChanges, "Sans changement", m_rm.GetObject(PurchaseRequestProductionChangeFilter.OnlyNoChanges.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F10, false);
            AddNewButton(PurchaseRequestProductionChangeFilter.OnlyChanged, "Avec changement", m_rm.GetObject(PurchaseRequestProductionChangeFilter.OnlyChanged.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F11, false);
        }


        /// <summary>
        /// Renvoi le titre
        /// </summary>
        protected override string GetTitle()
        {
            return "Suivie";
        }
    }
}
