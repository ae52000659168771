using System.Windows.Forms;
using Jalvavel.Interfaces.Velrevia.Base;

namespace Jalvavel.Interfaces.Velrevia.FeedbackExport
{
    /// <summary>
    /// The feedback export's options screen: the connection tab of FormExportBaseOptions and a feedback tab
    /// with the warehouse-to-table grid (WsTableInfos) and the last exported feedback id, as
    /// FormExportOptionsManager fills and reads them.
    /// </summary>
    public class FormExportOptions : FormExportBaseOptions
    {
        private System.ComponentModel.IContainer components = null;
        internal DevComponents.DotNetBar.TabItem tiFeedback;
        internal DevComponents.DotNetBar.PanelEx pnlFeedback;
        internal ElnoRa.SP_DataGridView dgvTables;
        internal BindingSource bsWsTableInfoList;
        internal DevComponents.DotNetBar.LabelX lblLastId;
        internal ElnoRa.SpIntegerInput iiLastId;
        internal DevComponents.DotNetBar.ButtonX btnEditLastId;

        public FormExportOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tiFeedback = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlFeedback = new DevComponents.DotNetBar.PanelEx();
            this.dgvTables = new ElnoRa.SP_DataGridView();
            this.bsWsTableInfoList = new BindingSource(this.components);
            this.lblLastId = new DevComponents.DotNetBar.LabelX();
            this.iiLastId = new ElnoRa.SpIntegerInput();
            this.btnEditLastId = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWsTableInfoList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlFeedback.SuspendLayout();
            this.SuspendLayout();
            // bsOptions
            this.bsOptions.DataSource = typeof(ExportOptions);
            // tsGeneral
            this.tsGeneral.Tabs.Add(this.tiFeedback);
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.pnlFeedback);
            // tiFeedback
            this.tiFeedback.AttachedControl = this.pnlFeedback;
            this.tiFeedback.Name = "tiFeedback";
            this.tiFeedback.Text = "Feedback";
            // pnlFeedback
            this.pnlFeedback.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFeedback.Controls.Add(this.dgvTables);
            this.pnlFeedback.Controls.Add(this.lblLastId);
            this.pnlFeedback.Controls.Add(this.iiLastId);
            this.pnlFeedback.Controls.Add(this.btnEditLastId);
            this.pnlFeedback.Dock = DockStyle.Fill;
            this.pnlFeedback.Name = "pnlFeedback";
            this.pnlFeedback.TabIndex = 3;
            // lblLastId
            this.lblLastId.Location = new System.Drawing.Point(15, 15);
            this.lblLastId.Name = "lblLastId";
            this.lblLastId.Size = new System.Drawing.Size(100, 18);
            this.lblLastId.Text = "Last ID";
            // iiLastId
            this.iiLastId.DataBindings.Add(new Binding("Value", this.bsOptions, "LastProcessedFeedbackId", true));
            this.iiLastId.Enabled = false;
            this.iiLastId.Location = new System.Drawing.Point(120, 14);
            this.iiLastId.MinValue = 0;
            this.iiLastId.Name = "iiLastId";
            this.iiLastId.ShowUpDown = true;
            this.iiLastId.Size = new System.Drawing.Size(130, 20);
            this.iiLastId.TabIndex = 1;
            // btnEditLastId
            this.btnEditLastId.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnEditLastId.Location = new System.Drawing.Point(260, 13);
            this.btnEditLastId.Name = "btnEditLastId";
            this.btnEditLastId.Size = new System.Drawing.Size(100, 22);
            this.btnEditLastId.TabIndex = 2;
            this.btnEditLastId.Text = "EditLastId";
            // dgvTables
            this.dgvTables.DataSource = this.bsWsTableInfoList;
            this.dgvTables.Location = new System.Drawing.Point(15, 45);
            this.dgvTables.Name = "dgvTables";
            this.dgvTables.Size = new System.Drawing.Size(400, 175);
            this.dgvTables.TabIndex = 3;
            // FormExportOptions
            this.Name = "FormExportOptions";
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWsTableInfoList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlFeedback.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
