/*
 * Offers five icon buttons over PriceEnquiryFilter values under a fixed title, added through the
 * AddNewButton overload that takes no label. ButtonNeeded creates the resource manager on its
 * first call, and each icon is looked up by the value's name.
 */
using ElnoRa;
using ZalneBex.Enums.Stock;
using System.Drawing;

namespace ElnoRa.Data.Alridex.Stock
{
    class StockPriceEnquiriesSelector : EnumSelectorItem<PriceEnquiryFilter>
    {
        private System.Resources.ResourceManager m_rm;
        /// <summary>
        /// Constructeur pas défaut
        /// </summary>
        public StockPriceEnquiriesSelector() : base()
        {
        }


        /// <summary>
        /// Construit les boutons
        /// </summary>
        protected override void ButtonNeeded()
        {
            // GetType() gives the runtime type, so a derived class would search for resources
            // under its own full name.
            m_rm ??= new System.Resources.ResourceManager(this.GetType().FullName, typeof(StockPriceEnquiriesSelector).Assembly);
            // Shortcuts do not follow the button order: All takes F5 and NoLate takes F1.
            AddNewButton(PriceEnquiryFilter.All, m_rm.GetObject(PriceEnquiryFilter.All.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F5, false);
            AddNewButton(PriceEnquiryFilter.Done, m_rm.GetObject(PriceEnquiryFilter.Done.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F2, false);
            AddNewButton(PriceEnquiryFilter.Late, m_rm.GetObject(PriceEnquiryFilter.Late.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F3, false);
            AddNewButton(PriceEnquiryFilter.NoLate, m_rm.GetObject(PriceEnquiryFilter.NoLate.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F1, false);
            AddNewButton(PriceEnquiryFilter.NotDone, m_rm.GetObject(PriceEnquiryFilter.NotDone.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F4, false);
        }


        /// <summary>
        /// Renvoi le titre
        /// </summary>
        protected override string GetTitle()
        {
            return "Réponse";
        }
    }
}
