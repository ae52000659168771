/*
 * Offers two icon buttons over CertificateStateFilter, All and Unread, on F11 and F12, under a
 * fixed title. The resource manager is created on the first ButtonNeeded call and reused by the
 * same instance afterwards.
 */
using ElnoRa;
using ZalneBex.Enums.Stock;
using System.Drawing;

namespace ElnoRa.Data.Alridex.Stock
{
    class StockCertificatesStatesSelector : EnumSelectorItem<CertificateStateFilter>
    {
        private System.Resources.ResourceManager m_rm;
        /// <summary>
        /// Constructeur pas défaut
        /// </summary>
        public StockCertificatesStatesSelector() : base()
        {
        }


        /// <summary>
        /// Construit les boutons
        /// </summary>
        protected override void ButtonNeeded()
        {
            // The resource base name comes from the runtime type and is looked up in the
            // StockOrdersSelector assembly.
            m_rm ??= new System.Resources.ResourceManager(this.GetType().FullName, typeof(StockOrdersSelector).Assembly);
            AddNewButton(CertificateStateFilter.All, m_rm.GetObject(CertificateStateFilter.All.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F11, false);
            AddNewButton(CertificateStateFilter.Unread, m_rm.GetObject(CertificateStateFilter.Unread.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F12, false);
        }


        /// <summary>
        /// Renvoi le titre
        /// </summary>
        protected override string GetTitle()
        {
            return "Status";
        }
    }
}
