using ValvoNia.Base.Enums;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    partial class PartErrorFix
    {
        private IContainer components;
        private ImageList imageList1;
        public DevComponents.DotNetBar.ButtonItem btnOk;
        public DevComponents.DotNetBar.ButtonItem btnCancel;
        private ElnoRa.SP_DataGridView dgErr;
        public BindingSource bsPartErrorTable;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartErrorFix));
            DataGridViewCellStyle cellStyle1 = new DataGridViewCellStyle();
            this.imageList1 = new ImageList(this.components);
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.dgErr = new ElnoRa.SP_DataGridView();
            this.bsPartErrorTable = new BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgErr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPartErrorTable)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new Point(0, 255);
            this.stateBar.Size = new Size(526, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dgErr);
            this.pnlPrincipal.Size = new Size(526, 255);
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            //
            // btnOk
            //
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((Icon)(resources.GetObject("System.Drawing.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Annuler";
            // 
            // dgErr
            // 
            this.dgErr.AllowExpandButtons = false;
            this.dgErr.AllowUserToAddRows = true;
            this.dgErr.AllowUserToChangeEditGrid = true;
            this.dgErr.AllowUserToDeleteRows = true;
            this.dgErr.AllowUserToResizeColumns = true;
            this.dgErr.AllowUserToResizeRows = true;
            this.dgErr.AutoGenerateColumns = false;
            this.dgErr.BackgroundColor = Color.White;
            this.dgErr.CanEditGrid = true;
            this.dgErr.CanShowToolBar = true;
            this.dgErr.ColumnHeaderVisible = true;
            this.dgErr.DataMember = "";
            this.dgErr.DataSource = this.bsPartErrorTable;
            cellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle1.BackColor = SystemColors.Window;
            cellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cellStyle1.ForeColor = SystemColors.ControlText;
            cellStyle1.SelectionBackColor = SystemColors.Highlight;
            cellStyle1.SelectionForeColor = SystemColors.ControlText;
            cellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgErr.DefaultCellStyle = cellStyle1;
            this.dgErr.Dock = DockStyle.Fill;
            this.dgErr.EditGrid = false;
            this.dgErr.EnableButtonNewInBar = true;
            this.dgErr.EnableButtonSupprInBar = true;
            this.dgErr.EnableWaitAnim = false;
            this.dgErr.GridColor = Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgErr.Location = new Point(0, 0);
            this.dgErr.Margin = new Padding(4);
            this.dgErr.MultiSelect = true;
            this.dgErr.Name = "dgErr";
            this.dgErr.RowHeadersVisible = true;
            this.dgErr.SaveConfig = false;
            this.dgErr.ShowColumnContextMenu = true;
            this.dgErr.ShowToolBar = false;
            this.dgErr.Size = new Size(526, 255);
            this.dgErr.SortString = null;
            this.dgErr.SupportFiltering = false;
            this.dgErr.TabIndex = 27;
            this.dgErr.VirtualMode = false;
            // 
            // bsPartErrorTable
            // 
            this.bsPartErrorTable.DataSource = typeof(PartErrorTable);
            // 
            // PartErrorFix
            // 
            this.ClientSize = new Size(526, 297);
            this.DoubleBuffered = true;
            this.Icon = (Icon)resources.GetObject("System.Drawing.Icon");
            this.Name = "MachineCalendar";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Corriger les erreurs";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgErr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPartErrorTable)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
