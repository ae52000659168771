// FormStockMovements: the stock movements screen that FormStockMovementsManager drives; it came in no part, written from its manager.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The filter panel on the left, the movements grid (bound through bsStockMovements) with its context menu (the
    /// labels of the selected movements), and the refresh and labels buttons in the tools menu.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormStockMovements : FormStandardForApi
    {
        internal FilterTreeView filterTreeView;
        internal SP_DataGridView dgvStockMovements;
        internal BindingSource bsStockMovements;
        internal ContextMenuBar cmbMovements;
        internal ButtonItem cmBtnMovements;
        internal ButtonItem btnCmbTrackingLabels;
        internal ButtonItem btnRefresh;
        internal ButtonItem btnTrackingLabels;

        public FormStockMovements()
        {
            filterTreeView = new FilterTreeView { Name = "filterTreeView", Dock = DockStyle.Left, Width = 260 };
            dgvStockMovements = new SP_DataGridView { Name = "dgvStockMovements", Dock = DockStyle.Fill };
            bsStockMovements = new BindingSource();
            cmbMovements = new ContextMenuBar { Name = "cmbMovements" };
            cmBtnMovements = new ButtonItem { Name = "cmBtnMovements", AutoExpandOnClick = true };
            btnCmbTrackingLabels = new ButtonItem { Name = "btnCmbTrackingLabels" };
            btnRefresh = new ButtonItem { Name = "btnRefresh" };
            btnTrackingLabels = new ButtonItem { Name = "btnTrackingLabels" };
            cmBtnMovements.SubItems.Add(btnCmbTrackingLabels);
            cmbMovements.Items.Add(cmBtnMovements);
            dgvStockMovements.AutoGenerateColumns = false;
            dgvStockMovements.DataSource = bsStockMovements;
            tsBtnTools.SubItems.Add(btnRefresh);
            tsBtnTools.SubItems.Add(btnTrackingLabels);
            pnlPrincipal.Controls.Add(dgvStockMovements);
            pnlPrincipal.Controls.Add(filterTreeView);
            pnlPrincipal.Controls.Add(cmbMovements);
            Name = "FormStockMovements";
        }
    }
}
