/*
 * Offers five icon buttons over CertificateFilter values under a fixed title. ButtonNeeded creates
 * the resource manager the first time it runs and adds each button through the AddNewButton
 * overload that takes no label, with an icon keyed by the value's name.
 */
using ElnoRa;
using ZalneBex.Enums.Stock;
using System.Drawing;

namespace ElnoRa.Data.Alridex.Stock
{
    class StockCertificatesSelector : EnumSelectorItem<CertificateFilter>
    {
        private System.Resources.ResourceManager m_rm;
        /// <summary>
        /// Constructeur pas défaut
        /// </summary>
        public StockCertificatesSelector() : base()
        {
        }


        /// <summary>
        /// Construit les boutons
        /// </summary>
        protected override void ButtonNeeded()
        {
            // GetType() gives the runtime type, so a derived class would look up resources under
            // its own name in the StockOrdersSelector assembly.
            m_rm ??= new System.Resources.ResourceManager(this.GetType().FullName, typeof(StockOrdersSelector).Assembly);
            // Shortcuts do not follow the button order: All takes F5 and NoLate takes F1.
            AddNewButton(CertificateFilter.All, m_rm.GetObject(CertificateFilter.All.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F5, false);
            AddNewButton(CertificateFilter.Done, m_rm.GetObject(CertificateFilter.Done.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F2, false);
            AddNewButton(CertificateFilter.Late, m_rm.GetObject(CertificateFilter.Late.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F3, false);
            AddNewButton(CertificateFilter.NoLate, m_rm.GetObject(CertificateFilter.NoLate.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F1, false);
            AddNewButton(CertificateFilter.NotDone, m_rm.GetObject(CertificateFilter.NotDone.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F4, false);
        }


        /// <summary>
        /// Renvoi le titre
        /// </summary>
        protected override string GetTitle()
        {
            return "Documents";
        }
    }
}
