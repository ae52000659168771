// The drilling dialog (in no part), written from its manager FormDrillingManager: the grid of drilling rows bound through
// bsCamDrillingTable and the OK/Cancel buttons of the state bar, laid out as its sibling, the cutting dialog FormCutting.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using NormeLin.Plm.CamDrilling;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public class FormDrilling : FormBaseDialog
    {
        private IContainer components;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        internal SP_DataGridView dgvData;
        internal BindingSource bsCamDrillingTable;

        public FormDrilling()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.dgvData = new SP_DataGridView();
            this.bsCamDrillingTable = new BindingSource(this.components);
            ((ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)(this.dgvData)).BeginInit();
            ((ISupportInitialize)(this.bsCamDrillingTable)).BeginInit();
            this.SuspendLayout();
            this.stateBar.Items.AddRange(new BaseItem[] { this.btnOk, this.btnCancel });
            this.stateBar.Location = new Point(0, 394);
            this.stateBar.Size = new Size(960, 42);
            this.pnlPrincipal.Controls.Add(this.dgvData);
            this.pnlPrincipal.Size = new Size(960, 394);
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AutoGenerateColumns = false;
            this.dgvData.DataSource = this.bsCamDrillingTable;
            this.dgvData.Dock = DockStyle.Fill;
            this.dgvData.MultiSelect = false;
            this.dgvData.Name = "dgvData";
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.Size = new Size(960, 394);
            this.bsCamDrillingTable.DataSource = typeof(CamDrilling_Table);
            this.ClientSize = new Size(960, 436);
            this.Name = "FormDrilling";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvData)).EndInit();
            ((ISupportInitialize)(this.bsCamDrillingTable)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
