/*
 * Offers six icon buttons over PriceEnquiryStatusFilter values under a fixed title, and allows
 * several of them to be selected together. ButtonNeeded creates the resource manager on its first
 * call and adds the buttons without labels, with icons keyed by value name. ManageMultiSelection
 * adds or removes the clicked value in bradavanSelectedValues and always keeps at least one value
 * selected.
 */
using ElnoRa;
using ZalneBex.Enums.Stock;
using System.Drawing;

namespace ElnoRa.Data.Alridex.Stock
{
    class StockPriceEnquiriesStatusSelector : EnumSelectorItem<PriceEnquiryStatusFilter>
    {
        /// <summary>
        /// Held per instance and filled lazily by ButtonNeeded.
        /// </summary>
        private System.Resources.ResourceManager m_rm;
        /// <summary>
        /// Constructeur pas défaut
        /// </summary>
        public StockPriceEnquiriesStatusSelector() : base()
        {
        }


        /// <summary>
        /// Construit les boutons
        /// </summary>
        protected override void ButtonNeeded()
        {
            m_rm ??= new System.Resources.ResourceManager(this.GetType().FullName, typeof(StockPriceEnquiriesStatusSelector).Assembly);
            AddNewButton(PriceEnquiryStatusFilter.Warning, m_rm.GetObject(PriceEnquiryStatusFilter.Warning.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F2, false);
            AddNewButton(PriceEnquiryStatusFilter.OldWarning, m_rm.GetObject(PriceEnquiryStatusFilter.OldWarning.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F3, false);
            AddNewButton(PriceEnquiryStatusFilter.Done, m_rm.GetObject(PriceEnquiryStatusFilter.Done.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F4, false);
            AddNewButton(PriceEnquiryStatusFilter.Open, m_rm.GetObject(PriceEnquiryStatusFilter.Open.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F5, false);
            AddNewButton(PriceEnquiryStatusFilter.Closed, m_rm.GetObject(PriceEnquiryStatusFilter.Closed.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F6, false);
            // All is added last, but it takes F1, while the other buttons take F2 to F6 in the
            // order they are added.
            AddNewButton(PriceEnquiryStatusFilter.All, m_rm.GetObject(PriceEnquiryStatusFilter.All.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F1, false);
        }
        


		/// <summary>
		/// Renvoi le titre
		/// </summary>
		protected override string GetTitle()
        {
            return "Document";
        }



        /// <summary>
        /// Returns true only if the selection changes. With {Open} selected, clicking Open keeps it
        /// and returns false. With {Open, Closed} selected, clicking Closed removes it and returns
        /// true. Clicking any unselected value adds it and returns true.
        /// </summary>
        protected override bool ManageMultiSelection(PriceEnquiryStatusFilter newValue)
        {
            bool bHandled = false;
            if (bradavanSelectedValues.Contains(newValue))
            {
                if (bradavanSelectedValues.Count > 1)
                {
                    bradavanSelectedValues.Remove(newValue);
                    bHandled = true;
                }
            }
            else
            {
                bradavanSelectedValues.Add(newValue);
                bHandled = true;
            }

            return bHandled;
        }
    }
}
