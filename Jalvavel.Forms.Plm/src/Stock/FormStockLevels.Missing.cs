// FormStockLevels: the stock levels screen that FormStockLevelsManager drives; it came in no part, written from its manager (as FormStockMovements.Missing.cs).
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The filter panel on the left, the levels grid (bound through bsStockLevels) with its context menu (input, output,
    /// internal movement, bookings and the labels of the selected levels), and the refresh, labels and unit buttons in
    /// the tools menu.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormStockLevels : FormStandardForApi
    {
        internal FilterTreeView filterTreeView;
        internal SP_DataGridView dgvStockLevels;
        internal BindingSource bsStockLevels;
        internal ContextMenuBar cmbLevels;
        internal ButtonItem cmBtnLevels;
        internal ButtonItem btnStockInput;
        internal ButtonItem btnStockOutput;
        internal ButtonItem btnStockInternal;
        internal ButtonItem btnBookings;
        internal ButtonItem btnCmbTrackingLabels;
        internal ButtonItem btnRefresh;
        internal ButtonItem btnTrackingLabels;
        internal SetDisplayUnitControl btnSetUnit;

        public FormStockLevels()
        {
            filterTreeView = new FilterTreeView { Name = "filterTreeView", Dock = DockStyle.Left, Width = 260 };
            dgvStockLevels = new SP_DataGridView { Name = "dgvStockLevels", Dock = DockStyle.Fill };
            bsStockLevels = new BindingSource();
            cmbLevels = new ContextMenuBar { Name = "cmbLevels" };
            cmBtnLevels = new ButtonItem { Name = "cmBtnLevels", AutoExpandOnClick = true };
            btnStockInput = new ButtonItem { Name = "btnStockInput" };
            btnStockOutput = new ButtonItem { Name = "btnStockOutput" };
            btnStockInternal = new ButtonItem { Name = "btnStockInternal" };
            btnBookings = new ButtonItem { Name = "btnBookings" };
            btnCmbTrackingLabels = new ButtonItem { Name = "btnCmbTrackingLabels" };
            btnRefresh = new ButtonItem { Name = "btnRefresh" };
            btnTrackingLabels = new ButtonItem { Name = "btnTrackingLabels" };
            btnSetUnit = new SetDisplayUnitControl { Name = "btnSetUnit" };
            cmBtnLevels.SubItems.AddRange(new BaseItem[] { btnStockInput, btnStockOutput, btnStockInternal, btnBookings, btnCmbTrackingLabels });
            cmbLevels.Items.Add(cmBtnLevels);
            dgvStockLevels.AutoGenerateColumns = false;
            dgvStockLevels.DataSource = bsStockLevels;
            tsBtnTools.SubItems.AddRange(new BaseItem[] { btnRefresh, btnTrackingLabels, btnSetUnit });
            pnlPrincipal.Controls.Add(dgvStockLevels);
            pnlPrincipal.Controls.Add(filterTreeView);
            pnlPrincipal.Controls.Add(cmbLevels);
            Name = "FormStockLevels";
        }
    }
}
