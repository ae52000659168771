// Written from its manager (in no part): the dialog in which FormCheckMebQuantityManager has the user pick, for each
// selected part that cannot go into a job (Select_Part_Row.CanNotInsertInMef), the fabrication record it belongs to:
// the parts grid (dgvPart over bsSelectPartTable) above the records grid (dgvFabDet over bsFabDetTable, filtered on
// the current part), and the OK and Cancel buttons of the dialog's state bar. Laid out as the other dialogs (FormOrdBarOrder).
using System.ComponentModel;

namespace Jalvavel.Forms.Plm
{
    public class FormCheckMebQuantity : FormBaseDialog
    {
        private IContainer components;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal System.Windows.Forms.SplitContainer splitContainer;
        internal ElnoRa.SP_DataGridView dgvPart;
        internal ElnoRa.SP_DataGridView dgvFabDet;
        internal System.Windows.Forms.BindingSource bsSelectPartTable;
        internal System.Windows.Forms.BindingSource bsFabDetTable;

        public FormCheckMebQuantity()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.dgvPart = new ElnoRa.SP_DataGridView();
            this.dgvFabDet = new ElnoRa.SP_DataGridView();
            this.bsSelectPartTable = new System.Windows.Forms.BindingSource(this.components);
            this.bsFabDetTable = new System.Windows.Forms.BindingSource(this.components);
            ((ISupportInitialize)(this.stateBar)).BeginInit();
            ((ISupportInitialize)(this.dgvPart)).BeginInit();
            ((ISupportInitialize)(this.dgvFabDet)).BeginInit();
            ((ISupportInitialize)(this.bsSelectPartTable)).BeginInit();
            ((ISupportInitialize)(this.bsFabDetTable)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "A&nnuler";
            // 
            // dgvPart
            // 
            this.dgvPart.AutoGenerateColumns = false;
            this.dgvPart.DataSource = this.bsSelectPartTable;
            this.dgvPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPart.Name = "dgvPart";
            this.dgvPart.TabIndex = 0;
            // 
            // dgvFabDet
            // 
            this.dgvFabDet.AutoGenerateColumns = false;
            this.dgvFabDet.DataSource = this.bsFabDetTable;
            this.dgvFabDet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFabDet.Name = "dgvFabDet";
            this.dgvFabDet.TabIndex = 1;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.dgvPart);
            this.splitContainer.Panel2.Controls.Add(this.dgvFabDet);
            this.splitContainer.Size = new System.Drawing.Size(800, 458);
            this.splitContainer.SplitterDistance = 280;
            // 
            // FormCheckMebQuantity
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.KeyPreview = true;
            this.Name = "FormCheckMebQuantity";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vérification des quantités";
            ((ISupportInitialize)(this.stateBar)).EndInit();
            this.stateBar.Location = new System.Drawing.Point(0, 458);
            this.stateBar.Size = new System.Drawing.Size(800, 42);
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.pnlPrincipal.Controls.Add(this.splitContainer);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize)(this.dgvPart)).EndInit();
            ((ISupportInitialize)(this.dgvFabDet)).EndInit();
            ((ISupportInitialize)(this.bsSelectPartTable)).EndInit();
            ((ISupportInitialize)(this.bsFabDetTable)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
