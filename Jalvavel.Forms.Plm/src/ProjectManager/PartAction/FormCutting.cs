/*
 * Builds a dialog that places Ok and Cancel buttons on the inherited state bar and fills the
 * inherited main panel with a grid bound, through a BindingSource, to the CamCutting_Table type.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using NormeLin.Plm.CamCutting;
using Jalvavel.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public class FormCutting : FormBaseDialog
    {
        private IContainer components;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        internal SP_DataGridView dgvData;
        /// <summary>
        /// Because its DataSource is a Type, the grid sees only that type's schema until a caller
        /// assigns real rows.
        /// </summary>
        internal BindingSource bsCamCuttingTable;

        public FormCutting()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCutting));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.dgvData = new ElnoRa.SP_DataGridView();
            this.bsCamCuttingTable = new BindingSource(this.components);
            ((ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)(this.dgvData)).BeginInit();
            ((ISupportInitialize)(this.bsCamCuttingTable)).BeginInit();
            base.SuspendLayout();
            //
            // stateBar
            //
            this.stateBar.Items.AddRange(new BaseItem[] {
                this.btnOk,
                this.btnCancel});
            this.stateBar.Location = new Point(0, 394);
            this.stateBar.Size = new Size(960, 42);
            //
            // pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.dgvData);
            this.pnlPrincipal.Size = new Size(960, 394);
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Top | eBorderSide.Left | eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            //
            // btnOk
            //
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.Icon = (Icon)resources.GetObject("btnOk.Icon");
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            //
            // btnCancel
            //
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.Icon = (Icon)resources.GetObject("btnCancel.Icon");
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            //
            // dgvData
            //
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToChangeEditGrid = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeColumns = false;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.AutoGenerateColumns = false;
            this.dgvData.BackgroundColor = Color.White;
            this.dgvData.CanEditGrid = true;
            this.dgvData.CanShowToolBar = false;
            this.dgvData.ColumnHeaderVisible = true;
            this.dgvData.DataMember = "";
            this.dgvData.DataSource = this.bsCamCuttingTable;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("MS UI Gothic", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgvData.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvData.Dock = DockStyle.Fill;
            this.dgvData.EditGrid = true;
            this.dgvData.EnableButtonNewInBar = true;
            this.dgvData.EnableButtonSupprInBar = true;
            this.dgvData.EnableWaitAnim = false;
            this.dgvData.GridColor = Color.FromArgb(208, 215, 229);
            this.dgvData.Location = new Point(0, 0);
            this.dgvData.MultiSelect = false;
            this.dgvData.Name = "dgvData";
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.SaveConfig = false;
            this.dgvData.ShowColumnContextMenu = true;
            this.dgvData.ShowToolBar = false;
            this.dgvData.Size = new Size(960, 394);
            this.dgvData.SortString = null;
            this.dgvData.SupportFiltering = false;
            this.dgvData.TabIndex = 1;
            this.dgvData.VirtualMode = false;
            //
            // bsCamCuttingTable
            //
            this.bsCamCuttingTable.DataSource = typeof(CamCutting_Table);
            //
            // FormCutting
            //
            this.ClientSize = new Size(960, 436);
            this.DoubleBuffered = true;
            this.HelpId = 163;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FormCutting";
            this.Sizable = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "M2/130";
            base.Controls.SetChildIndex(this.stateBar, 0);
            base.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvData)).EndInit();
            ((ISupportInitialize)(this.bsCamCuttingTable)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
