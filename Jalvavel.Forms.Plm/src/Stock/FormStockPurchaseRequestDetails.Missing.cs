// FormStockPurchaseRequestDetails: the purchase request lines screen that FormStockPurchaseRequestDetailsBaseManager drives; it came in no part, written from its manager (laid out as its sibling FormStockOrderDetails).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The request's general tab holding the grid of its lines (bound through bsPurchaseRequestDetails).
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormStockPurchaseRequestDetails : FormStandardForApi
    {
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        internal PanelEx pnlDetails;
        internal SP_DataGridView dgvDetails;
        internal BindingSource bsPurchaseRequestDetails;

        public FormStockPurchaseRequestDetails()
        {
            tsGeneral = new TabStrip { Name = "tsGeneral", Dock = DockStyle.Top, Size = new Size(1070, 27) };
            tiGeneral = new TabItem { Name = "tiGeneral" };
            pnlDetails = new PanelEx { Name = "pnlDetails", Dock = DockStyle.Fill };
            dgvDetails = new SP_DataGridView { Name = "dgvDetails", Dock = DockStyle.Fill };
            bsPurchaseRequestDetails = new BindingSource();
            tiGeneral.AttachedControl = pnlDetails;
            tsGeneral.Tabs.Add(tiGeneral);
            dgvDetails.AutoGenerateColumns = false;
            dgvDetails.DataSource = bsPurchaseRequestDetails;
            pnlDetails.Controls.Add(dgvDetails);
            pnlPrincipal.Controls.Add(pnlDetails);
            pnlPrincipal.Controls.Add(tsGeneral);
            Name = "FormStockPurchaseRequestDetails";
        }
    }
}
