// FormStockArticlePurchaseRequestDetails: the purchase request lines of one stock article that FormStockArticlePurchaseRequestDetailsManager drives; it came in no part, written from its manager (laid out as its sibling FormStockArticleTrackings).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The article's name, length and width (read-only) above the grid of its purchase request lines (bound through
    /// bsPurchaseRequestDetails), and the refresh button in the tools menu.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormStockArticlePurchaseRequestDetails : FormStandard
    {
        internal PanelEx pnlArticle;
        internal SPTextBox tbxStockArtName;
        internal TexteBoxMesure tbmLength;
        internal TexteBoxMesure tbmWidth;
        internal SP_DataGridView dgvPurchaseRequestDetails;
        internal BindingSource bsPurchaseRequestDetails;
        internal ButtonItem btnRefresh;

        public FormStockArticlePurchaseRequestDetails()
        {
            pnlArticle = new PanelEx { Name = "pnlArticle", Dock = DockStyle.Top, Size = new Size(1070, 60) };
            tbxStockArtName = new SPTextBox { Name = "tbxStockArtName", ReadOnly = true, Location = new Point(130, 20), Size = new Size(360, 20) };
            tbmLength = new TexteBoxMesure { Name = "tbmLength", Enabled = false, Location = new Point(600, 20) };
            tbmWidth = new TexteBoxMesure { Name = "tbmWidth", Enabled = false, Location = new Point(800, 20) };
            dgvPurchaseRequestDetails = new SP_DataGridView { Name = "dgvPurchaseRequestDetails", Dock = DockStyle.Fill };
            bsPurchaseRequestDetails = new BindingSource();
            btnRefresh = new ButtonItem { Name = "btnRefresh", BeginGroup = true };
            dgvPurchaseRequestDetails.AutoGenerateColumns = false;
            dgvPurchaseRequestDetails.DataSource = bsPurchaseRequestDetails;
            pnlArticle.Controls.Add(tbxStockArtName);
            pnlArticle.Controls.Add(tbmLength);
            pnlArticle.Controls.Add(tbmWidth);
            tsBtnTools.SubItems.Add(btnRefresh);
            pnlPrincipal.Controls.Add(dgvPurchaseRequestDetails);
            pnlPrincipal.Controls.Add(pnlArticle);
            Name = "FormStockArticlePurchaseRequestDetails";
        }
    }
}
