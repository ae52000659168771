// FormStockPriceEnquiries: the price enquiries list that FormStockPriceEnquiriesManager drives; it came in no part, written from its manager (laid out as its sibling FormStockPurchaseRequests).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.ProjectManager;
using ElnoRa.Data.Alridex.Stock;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Two levels in one tab strip: the filter grid (projects or contracts, bound through bsFilter) and the enquiry grid
    /// (bound through bsPriceEnquiries); the filter selectors and refresh button in the tools menu; the enquiry context
    /// menu (change status, copy, response, export).
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormStockPriceEnquiries : FormStandard
    {
        internal PanelEx pnlMain;
        internal PanelEx pnlFilter;
        internal SP_DataGridView dgvFilter;
        internal BindingSource bsFilter;
        internal TabStrip tsFilter;
        internal TabItem tiFilter;
        internal PanelEx pnlPriceEnquiries;
        internal SP_DataGridView dgvPriceEnquiries;
        internal BindingSource bsPriceEnquiries;
        internal SpTabStrip spTabStrip1;
        internal ButtonLevel btnLevelFilter;
        internal ButtonLevel btnLevelPriceEnquiries;
        internal ButtonItem btnRefresh;
        internal StockPriceEnquiriesSelector stockPriceEnquiriesSelector;
        internal ProjectManagerStateFilterSelector projectMgrStateFilterSelector;
        internal StockPriceEnquiriesStatusSelector stockPriceEnquiriesStatusSelector;
        internal StockPriceEnquiriesProductionChangeSelector stockPriceEnquiriesProductionChangeSelector;
        internal ContextMenuBar cmbPriceEnquiry;
        internal ButtonItem cmBtnPriceEnquiry;
        internal ButtonItem btnChangeStatus;
        internal ButtonItem btnCopy;
        internal ButtonItem btnResponse;
        internal ButtonItem btnExport;

        public FormStockPriceEnquiries()
        {
            pnlMain = new PanelEx { Name = "pnlMain" };
            pnlFilter = new PanelEx { Name = "pnlFilter", Dock = DockStyle.Fill };
            bsFilter = new BindingSource();
            dgvFilter = new SP_DataGridView { Name = "dgvFilter", Dock = DockStyle.Fill, AutoGenerateColumns = false, DataSource = bsFilter };
            tsFilter = new TabStrip { Name = "tsFilter", Dock = DockStyle.Bottom };
            tiFilter = new TabItem { Name = "tiFilter", AttachedControl = dgvFilter };
            pnlPriceEnquiries = new PanelEx { Name = "pnlPriceEnquiries", Dock = DockStyle.Fill };
            bsPriceEnquiries = new BindingSource();
            dgvPriceEnquiries = new SP_DataGridView { Name = "dgvPriceEnquiries", Dock = DockStyle.Fill, AutoGenerateColumns = false, DataSource = bsPriceEnquiries };
            spTabStrip1 = new SpTabStrip { Name = "spTabStrip1", Dock = DockStyle.Top };
            btnLevelFilter = new ButtonLevel { Name = "btnLevelFilter", AttachedControl = pnlFilter };
            btnLevelPriceEnquiries = new ButtonLevel { Name = "btnLevelPriceEnquiries", AttachedControl = pnlPriceEnquiries };
            btnRefresh = new ButtonItem { Name = "btnRefresh" };
            stockPriceEnquiriesSelector = new StockPriceEnquiriesSelector { Name = "stockPriceEnquiriesSelector" };
            projectMgrStateFilterSelector = new ProjectManagerStateFilterSelector { Name = "projectMgrStateFilterSelector", MultiSelection = true };
            stockPriceEnquiriesStatusSelector = new StockPriceEnquiriesStatusSelector { Name = "stockPriceEnquiriesStatusSelector" };
            stockPriceEnquiriesProductionChangeSelector = new StockPriceEnquiriesProductionChangeSelector { Name = "stockPriceEnquiriesProductionChangeSelector" };
            cmbPriceEnquiry = new ContextMenuBar { Name = "cmbPriceEnquiry" };
            cmBtnPriceEnquiry = new ButtonItem { Name = "cmBtnPriceEnquiry", AutoExpandOnClick = true };
            btnChangeStatus = new ButtonItem { Name = "btnChangeStatus" };
            btnCopy = new ButtonItem { Name = "btnCopy" };
            btnResponse = new ButtonItem { Name = "btnResponse" };
            btnExport = new ButtonItem { Name = "btnExport" };

            pnlFilter.Controls.Add(dgvFilter);
            pnlFilter.Controls.Add(tsFilter);
            tsFilter.Tabs.Add(tiFilter);
            tsFilter.SelectedTab = tiFilter;
            pnlPriceEnquiries.Controls.Add(dgvPriceEnquiries);
            spTabStrip1.Items.AddRange(new BaseItem[] { btnLevelFilter, btnLevelPriceEnquiries });
            pnlMain.Controls.Add(pnlFilter);
            pnlMain.Controls.Add(pnlPriceEnquiries);
            pnlMain.Controls.Add(spTabStrip1);
            tsBtnTools.SubItems.AddRange(new BaseItem[] { btnRefresh, stockPriceEnquiriesSelector, projectMgrStateFilterSelector, stockPriceEnquiriesStatusSelector, stockPriceEnquiriesProductionChangeSelector });
            cmBtnPriceEnquiry.SubItems.AddRange(new BaseItem[] { btnChangeStatus, btnCopy, btnResponse, btnExport });
            cmbPriceEnquiry.Items.Add(cmBtnPriceEnquiry);
            pnlPrincipal.Controls.Add(cmbPriceEnquiry);
            pnlPrincipal.Controls.Add(pnlMain);
            Name = "FormStockPriceEnquiries";
        }
    }
}
