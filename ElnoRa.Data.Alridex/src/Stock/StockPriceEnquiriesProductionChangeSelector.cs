/*
 * Offers two buttons over PriceEnquiryProductionChangeFilter, for price enquiries without and with
 * modification, on F10 and F11, under a fixed title. ButtonNeeded creates the resource manager on
 * its first call and reuses it afterwards.
 */
using ElnoRa;
using ZalneBex.Enums.Stock;
using System.Drawing;

namespace ElnoRa.Data.Alridex.Stock
{
    class StockPriceEnquiriesProductionChangeSelector : EnumSelectorItem<PriceEnquiryProductionChangeFilter>
    {
        private System.Resources.ResourceManager m_rm;
        /// <summary>
        /// Constructeur pas défaut
        /// </summary>
        public StockPriceEnquiriesProductionChangeSelector() : base()
        {
        }


        /// <summary>
        /// Construit les boutons
        /// </summary>
        protected override void ButtonNeeded()
        {
            // Resources are looked up under the runtime type's full name, in this class's own
            // assembly.
            m_rm ??= new System.Resources.ResourceManager(this.GetType().FullName, typeof(StockPriceEnquiriesProductionChangeSelector).Assembly);
            // These labels are fixed French strings, and only the icons depend on the value name.
            AddNewButton(PriceEnquiryProductionChangeFilter.OnlyNoChanges, "Sans modification", m_rm.GetObject(PriceEnquiryProductionChangeFilter.OnlyNoChanges.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F10, false);
            AddNewButton(PriceEnquiryProductionChangeFilter.OnlyChanged, "Avec modification", m_rm.GetObject(PriceEnquiryProductionChangeFilter.OnlyChanged.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F11, false);
        }



		/// <summary>
		/// Renvoi le titre
		/// </summary>
		protected override string GetTitle()
        {
            return "Demande de prix";
        }
    }
}
