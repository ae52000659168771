// FormStockPriceEnquiryDetails: the price enquiry lines screen that FormStockPriceEnquiryDetailsManager drives; it came in no part, written from its manager (laid out as its sibling FormStockOrderDetails).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The enquiry's general tab holding the grid of its lines (bound through bsPriceEnquiryDetails), and the import
    /// button in the tools menu (the purchase-request import).
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormStockPriceEnquiryDetails : FormStandardForApi
    {
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        internal PanelEx pnlDetails;
        internal SP_DataGridView dgvDetails;
        internal BindingSource bsPriceEnquiryDetails;
        internal ButtonItem btnImport;

        public FormStockPriceEnquiryDetails()
        {
            tsGeneral = new TabStrip { Name = "tsGeneral", Dock = DockStyle.Top, Size = new Size(1070, 27) };
            tiGeneral = new TabItem { Name = "tiGeneral" };
            pnlDetails = new PanelEx { Name = "pnlDetails", Dock = DockStyle.Fill };
            dgvDetails = new SP_DataGridView { Name = "dgvDetails", Dock = DockStyle.Fill };
            bsPriceEnquiryDetails = new BindingSource();
            btnImport = new ButtonItem { Name = "btnImport" };
            tiGeneral.AttachedControl = pnlDetails;
            tsGeneral.Tabs.Add(tiGeneral);
            dgvDetails.AutoGenerateColumns = false;
            dgvDetails.DataSource = bsPriceEnquiryDetails;
            pnlDetails.Controls.Add(dgvDetails);
            tsBtnTools.SubItems.Add(btnImport);
            pnlPrincipal.Controls.Add(pnlDetails);
            pnlPrincipal.Controls.Add(tsGeneral);
            Name = "FormStockPriceEnquiryDetails";
        }
    }
}
