// FormStockArticleOrderDetails: the order lines of one stock article that FormStockArticleOrderDetailsManager drives; it came in no part, written from its manager (laid out as its sibling FormStockArticlePurchaseRequestDetails).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The article's name, length and width (read-only) above the grid of its order lines (bound through
    /// bsOrderDetails), and the refresh button in the tools menu.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormStockArticleOrderDetails : FormStandard
    {
        internal PanelEx pnlArticle;
        internal SPTextBox tbxStockArtName;
        internal TexteBoxMesure tbmLength;
        internal TexteBoxMesure tbmWidth;
        internal SP_DataGridView dgvOrderDetails;
        internal BindingSource bsOrderDetails;
        internal ButtonItem btnRefresh;

        public FormStockArticleOrderDetails()
        {
            pnlArticle = new PanelEx { Name = "pnlArticle", Dock = DockStyle.Top, Size = new Size(1070, 60) };
            tbxStockArtName = new SPTextBox { Name = "tbxStockArtName", ReadOnly = true, Location = new Point(130, 20), Size = new Size(360, 20) };
            tbmLength = new TexteBoxMesure { Name = "tbmLength", Enabled = false, Location = new Point(600, 20) };
            tbmWidth = new TexteBoxMesure { Name = "tbmWidth", Enabled = false, Location = new Point(800, 20) };
            dgvOrderDetails = new SP_DataGridView { Name = "dgvOrderDetails", Dock = DockStyle.Fill };
            bsOrderDetails = new BindingSource();
            btnRefresh = new ButtonItem { Name = "btnRefresh", BeginGroup = true };
            dgvOrderDetails.AutoGenerateColumns = false;
            dgvOrderDetails.DataSource = bsOrderDetails;
            pnlArticle.Controls.Add(tbxStockArtName);
            pnlArticle.Controls.Add(tbmLength);
            pnlArticle.Controls.Add(tbmWidth);
            tsBtnTools.SubItems.Add(btnRefresh);
            pnlPrincipal.Controls.Add(dgvOrderDetails);
            pnlPrincipal.Controls.Add(pnlArticle);
            Name = "FormStockArticleOrderDetails";
        }
    }
}
