using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Zenrera.ImportStock {
    partial class FormCorrespondanceProfil {

        private IContainer components = (System.ComponentModel.IContainer)null;
        public BindingSource bsPrfMat;
        public ElnoRa.SP_DataGridViewX dgvChoix;

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.components = (System.ComponentModel.IContainer)new Container();
            this.dgvChoix = new ElnoRa.SP_DataGridViewX();
            this.bsPrfMat = new BindingSource(this.components);
            this.stateBar.BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvChoix).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bsPrfMat).BeginInit();
            this.SuspendLayout();
            this.dgvChoix.AutoGenerateColumns = false;
            this.dgvChoix.AllowUserToAddRows = false;
            this.dgvChoix.AllowUserToDeleteRows = false;
            this.dgvChoix.AllowUserToResizeRows = false;
            this.dgvChoix.BackgroundColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb((int)byte.MaxValue, (int)byte.MaxValue, (int)byte.MaxValue);
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgvChoix.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvChoix.Dock = DockStyle.Fill;
            this.dgvChoix.EnableHeadersVisualStyles = false;
            this.dgvChoix.EnableWaitAnim = false;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgvChoix.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvChoix.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvChoix.GridColor = Color.FromArgb(200, 200, 200);
            this.dgvChoix.Location = new Point(0, 0);
            this.dgvChoix.Name = "dgvChoix";
            this.dgvChoix.OverSelection = false;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle3.ForeColor = Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgvChoix.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvChoix.RowHeadersVisible = false;
            this.dgvChoix.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvChoix.Size = new Size(476, 327);
            this.dgvChoix.TabIndex = 10;
            this.bsPrfMat.DataSource = (object)typeof(PrfMatLen);
            this.ClientSize = new Size(476, 369);
            this.Name = "FormCorrespondanceProfil";
            this.Text = "Correspondance des profilés";
            this.Controls.SetChildIndex((Control)this.stateBar, 0);
            this.Controls.SetChildIndex((Control)this.pnlPrincipal, 0);
            this.pnlPrincipal.Controls.Add((Control)this.dgvChoix);
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Size = new Size(476, 327);
            this.stateBar.Location = new Point(0, 327);
            this.stateBar.Size = new Size(476, 42);
            this.stateBar.EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dgvChoix).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bsPrfMat).EndInit();
            this.ResumeLayout(false);
        }
    }
}
