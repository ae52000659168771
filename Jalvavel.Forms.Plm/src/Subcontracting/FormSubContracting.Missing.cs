// FormSubContracting: the subcontracting screen that FormSubContractingManager drives; it came in no part, written from its manager (laid out as the sibling FormStockPriceEnquiries).
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Nesting;
using ElnoRa.Data.Alridex.Production;
using ElnoRa.Data.Alridex.Subcontracting;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Subcontracting
{
    /// <summary>
    /// Two levels in one tab strip: the filter grid (bound through bsFilter) and the subcontracted parts grid with its
    /// context menu (assign a subcontractor); the filter, grouping and state selectors, refresh, find, export, report
    /// and shipping buttons in the tools menu.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormSubContracting : FormStandard
    {
        internal PanelEx pnlMain;
        internal PanelEx pnlFilter;
        internal SP_DataGridView dgvFilter;
        internal BindingSource bsFilter;
        internal TabStrip tsFilter;
        internal TabItem tiFilter;
        internal PanelEx pnlSubcontracting;
        internal SP_DataGridView dgvSubcontracting;
        internal SpTabStrip spTabStrip1;
        internal ButtonLevel btnLevelFilter;
        internal ButtonLevel btnLevelSubContracting;
        internal ButtonItem btnRefresh;
        internal ButtonItem btnFind;
        internal ButtonItem btnExport;
        internal ButtonItem btnEdition;
        internal ButtonItem btnShipping;
        internal SubcontractingFilterSelector subcontractingFilterSelector;
        internal SubcontractingGroupingSelector subcontractingGroupingSelector;
        internal MefStateFilterSelector mefStateFilterSelector;
        internal FabjobStateFilterSelector fabjobStateFilterSelector;
        internal ContextMenuBar cmbSubContracting;
        internal ButtonItem cmBtnSubContracting;
        internal ButtonItem btnAssignSubcontractor;

        public FormSubContracting()
        {
            pnlMain = new PanelEx { Name = "pnlMain" };
            pnlFilter = new PanelEx { Name = "pnlFilter", Dock = DockStyle.Fill };
            bsFilter = new BindingSource();
            dgvFilter = new SP_DataGridView { Name = "dgvFilter", Dock = DockStyle.Fill, AutoGenerateColumns = false, DataSource = bsFilter };
            tsFilter = new TabStrip { Name = "tsFilter", Dock = DockStyle.Bottom };
            tiFilter = new TabItem { Name = "tiFilter", AttachedControl = dgvFilter };
            pnlSubcontracting = new PanelEx { Name = "pnlSubcontracting", Dock = DockStyle.Fill };
            dgvSubcontracting = new SP_DataGridView { Name = "dgvSubcontracting", Dock = DockStyle.Fill, AutoGenerateColumns = false };
            spTabStrip1 = new SpTabStrip { Name = "spTabStrip1", Dock = DockStyle.Top };
            btnLevelFilter = new ButtonLevel { Name = "btnLevelFilter", AttachedControl = pnlFilter };
            btnLevelSubContracting = new ButtonLevel { Name = "btnLevelSubContracting", AttachedControl = pnlSubcontracting };
            btnRefresh = new ButtonItem { Name = "btnRefresh" };
            btnFind = new ButtonItem { Name = "btnFind" };
            btnExport = new ButtonItem { Name = "btnExport" };
            btnEdition = new ButtonItem { Name = "btnEdition" };
            btnShipping = new ButtonItem { Name = "btnShipping", Visible = false };
            subcontractingFilterSelector = new SubcontractingFilterSelector { Name = "subcontractingFilterSelector" };
            subcontractingGroupingSelector = new SubcontractingGroupingSelector { Name = "subcontractingGroupingSelector" };
            mefStateFilterSelector = new MefStateFilterSelector { Name = "mefStateFilterSelector" };
            fabjobStateFilterSelector = new FabjobStateFilterSelector { Name = "fabjobStateFilterSelector", MultiSelection = true };
            cmbSubContracting = new ContextMenuBar { Name = "cmbSubContracting" };
            cmBtnSubContracting = new ButtonItem { Name = "cmBtnSubContracting", AutoExpandOnClick = true };
            btnAssignSubcontractor = new ButtonItem { Name = "btnAssignSubcontractor" };

            pnlFilter.Controls.Add(dgvFilter);
            pnlFilter.Controls.Add(tsFilter);
            tsFilter.Tabs.Add(tiFilter);
            tsFilter.SelectedTab = tiFilter;
            pnlSubcontracting.Controls.Add(dgvSubcontracting);
            spTabStrip1.Items.AddRange(new BaseItem[] { btnLevelFilter, btnLevelSubContracting });
            pnlMain.Controls.Add(pnlFilter);
            pnlMain.Controls.Add(pnlSubcontracting);
            pnlMain.Controls.Add(spTabStrip1);
            tsBtnTools.SubItems.AddRange(new BaseItem[] { btnRefresh, btnFind, btnExport, btnEdition, btnShipping, subcontractingFilterSelector, subcontractingGroupingSelector, mefStateFilterSelector, fabjobStateFilterSelector });
            cmBtnSubContracting.SubItems.Add(btnAssignSubcontractor);
            cmbSubContracting.Items.Add(cmBtnSubContracting);
            pnlPrincipal.Controls.Add(cmbSubContracting);
            pnlPrincipal.Controls.Add(pnlMain);
            Name = "FormSubContracting";
        }
    }
}
