// The transmittal builder form, which no part holds: written from its manager (FormTransmittalBuilderManager.cs), with only the
// controls the manager reads: the filters (contract, project, drawing, entity type, used and on-hold checks), the candidates grid
// with its check-box images, the action-template picker with its two apply buttons, and the grid of the transmittal's actions;
// the transmittal row and its action table are bound through bsTransmittalRow and bsTransmittalActionTable.
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Blueprint
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormTransmittalBuilder : FormStandard
    {
        internal Bar barFilter;
        internal ItemContainer icFilterContract;
        internal ControlContainerItem cciFilterContract;
        internal DBSearchTextBox dbstbFilterContract;
        internal ControlContainerItem cciFilterProject;
        internal DBSearchTextBox dbstbFilterProject;
        internal ControlContainerItem cciFilterDrawing;
        internal DBSearchTextBox dbstbFilterDrawing;
        internal TransmittalEntityTypeSelector tetsType;
        internal CheckBoxItem cbiUsed;
        internal CheckBoxItem cbiOnHold;
        internal ControlContainerItem cciActionTemplate;
        internal DBSearchTextBox dbstbTransmittalActionTemplate;
        internal ButtonItem btnActionTemplateSelection;
        internal ButtonItem btnActionTemplateAll;
        internal SP_DataGridView dgvData;
        internal ImageList ilChecBoxImages;
        internal SP_DataGridView dgvDetail;
        internal BindingSource bsTransmittalRow;
        internal BindingSource bsTransmittalActionTable;
        internal SplitContainer scMain;
        private System.ComponentModel.IContainer components;

        public FormTransmittalBuilder()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            barFilter = new Bar();
            icFilterContract = new ItemContainer();
            cciFilterContract = new ControlContainerItem();
            dbstbFilterContract = new DBSearchTextBox();
            cciFilterProject = new ControlContainerItem();
            dbstbFilterProject = new DBSearchTextBox();
            cciFilterDrawing = new ControlContainerItem();
            dbstbFilterDrawing = new DBSearchTextBox();
            tetsType = new TransmittalEntityTypeSelector();
            cbiUsed = new CheckBoxItem();
            cbiOnHold = new CheckBoxItem();
            cciActionTemplate = new ControlContainerItem();
            dbstbTransmittalActionTemplate = new DBSearchTextBox();
            btnActionTemplateSelection = new ButtonItem();
            btnActionTemplateAll = new ButtonItem();
            dgvData = new SP_DataGridView();
            ilChecBoxImages = new ImageList(components);
            dgvDetail = new SP_DataGridView();
            bsTransmittalRow = new BindingSource(components);
            bsTransmittalActionTable = new BindingSource(components);
            scMain = new SplitContainer();
            pnlPrincipal.SuspendLayout();
            SuspendLayout();
            //
            // barFilter: contract, project and drawing filters, entity type, used / on-hold checks, action template
            //
            dbstbFilterContract.Name = "dbstbFilterContract";
            cciFilterContract.Control = dbstbFilterContract;
            icFilterContract.Name = "icFilterContract";
            icFilterContract.SubItems.Add(cciFilterContract);
            dbstbFilterProject.Name = "dbstbFilterProject";
            cciFilterProject.Control = dbstbFilterProject;
            dbstbFilterDrawing.Name = "dbstbFilterDrawing";
            cciFilterDrawing.Control = dbstbFilterDrawing;
            tetsType.Name = "tetsType";
            cbiUsed.Name = "cbiUsed";
            cbiOnHold.Name = "cbiOnHold";
            dbstbTransmittalActionTemplate.Name = "dbstbTransmittalActionTemplate";
            cciActionTemplate.Control = dbstbTransmittalActionTemplate;
            btnActionTemplateSelection.Name = "btnActionTemplateSelection";
            btnActionTemplateAll.Name = "btnActionTemplateAll";
            barFilter.Name = "barFilter";
            barFilter.Dock = DockStyle.Top;
            barFilter.Items.AddRange(new BaseItem[] { icFilterContract, cciFilterProject, cciFilterDrawing, tetsType, cbiUsed, cbiOnHold,
                cciActionTemplate, btnActionTemplateSelection, btnActionTemplateAll });
            //
            // scMain: the candidates grid above the transmittal's actions grid
            //
            dgvData.Name = "dgvData";
            dgvData.Dock = DockStyle.Fill;
            dgvData.DataSource = null;
            ilChecBoxImages.ColorDepth = ColorDepth.Depth32Bit;
            dgvDetail.Name = "dgvDetail";
            dgvDetail.Dock = DockStyle.Fill;
            dgvDetail.DataSource = bsTransmittalActionTable;
            scMain.Name = "scMain";
            scMain.Dock = DockStyle.Fill;
            scMain.Orientation = Orientation.Horizontal;
            scMain.Panel1.Controls.Add(dgvData);
            scMain.Panel2.Controls.Add(dgvDetail);
            bsTransmittalRow.DataSource = typeof(NormeLin.Plm.Transmittal.Transmittal_Row);
            //
            // FormTransmittalBuilder
            //
            pnlPrincipal.Controls.Add(scMain);
            pnlPrincipal.Controls.Add(barFilter);
            Name = "FormTransmittalBuilder";
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
