/*
 * Offers two buttons over OrderProductionChangeFilter, for orders without and with modification,
 * on F10 and F11, under a fixed title. ButtonNeeded creates the resource manager on its first
 * call.
 */
using ElnoRa;
using ZalneBex.Enums.Stock;
using System.Drawing;

namespace ElnoRa.Data.Alridex.Stock
{
    public class StockOrdersProductionChangeSelector : EnumSelectorItem<OrderProductionChangeFilter>
    {
        private System.Resources.ResourceManager m_rm;
        /// <summary>
        /// Constructeur pas défaut
        /// </summary>
        public StockOrdersProductionChangeSelector() : base()
        {
        }


        /// <summary>
        /// Construit les boutons
        /// </summary>
        protected override void ButtonNeeded()
        {
            m_rm ??= new System.Resources.ResourceManager(this.GetType().FullName, typeof(StockOrdersProductionChangeSelector).Assembly);
            // These labels are fixed French strings rather than translated enum names, but the
            // icons are still looked up by the value name.
            AddNewButton(OrderProductionChangeFilter.OnlyNoChanges, "Sans modification", m_rm.GetObject(OrderProductionChangeFilter.OnlyNoChanges.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F10, false);
            AddNewButton(OrderProductionChangeFilter.OnlyChanged, "Avec modification", m_rm.GetObject(OrderProductionChangeFilter.OnlyChanged.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F11, false);
        }


        /// <summary>
        /// Renvoi le titre
        /// </summary>
        protected override string GetTitle()
        {
            return "Commande";
        }
    }
}
