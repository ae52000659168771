using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
using ValvoNia.Base;

namespace ElnoRa.Data.MatCodThk
{
    public partial class MatCodThkEditor
    {
        #region Windows Form Designer generated code

        private DpiManager dpiManager;
        private IContainer components;
        private PanelEx pnlInput;
        private PanelEx pnlLeft;
        private CheckAllButtons btnCheckAll;
        private DgvMatCodThk dgvMatCodThk;
        private PanelEx pnlProducts;
        private PanelEx panelEx1;
        private PanelEx pnlLeftTop;
        private PanelEx pnlLeftBottom;
        private LabelX labMatCod;
        private BizLenInput bizLenInput;
        private BindingSource matCodThkBindingSource;
        private LabelX labProduct;
        private MatCodInput matCodInput;
        private bool copyAllowed;
        private ValvoNia.Base.Tools.UnitConverter unitConverter;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            pnlInput = new PanelEx();
            matCodInput = new MatCodInput();
            bizLenInput = new BizLenInput();
            panelEx1 = new PanelEx();
            pnlProducts = new PanelEx();
            dgvMatCodThk = new DgvMatCodThk();
            pnlLeftTop = new PanelEx();
            labProduct = new LabelX();
            pnlLeft = new PanelEx();
            pnlLeftBottom = new PanelEx();
            labMatCod = new LabelX();
            btnCheckAll = new CheckAllButtons();
            matCodThkBindingSource = new BindingSource(components);
            pnlInput.SuspendLayout();
            panelEx1.SuspendLayout();
            pnlProducts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvMatCodThk)).BeginInit();
            pnlLeftTop.SuspendLayout();
            pnlLeft.SuspendLayout();
            pnlLeftBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(matCodThkBindingSource)).BeginInit();
            SuspendLayout();
            // 
            // pnlThickness
            // 
            pnlInput.CanvasColor = SystemColors.Control;
            pnlInput.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pnlInput.Controls.Add(matCodInput);
            pnlInput.Controls.Add(bizLenInput);
            pnlInput.Dock = DockStyle.Top;
            pnlInput.Location = new Point(0, 0);
            pnlInput.Name = "pnlThickness";
            pnlInput.Size = new Size(1030, 30);
            pnlInput.Style.Alignment = StringAlignment.Center;
            pnlInput.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlInput.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlInput.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlInput.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlInput.Style.GradientAngle = 90;
            pnlInput.TabIndex = 0;
            // 
            // matCodInput
            // 
            matCodInput.BackColor = Color.Transparent;
            matCodInput.CompanyId = -1;
            matCodInput.Enabled = false;
            matCodInput.Label = "Clip";
            matCodInput.Location = new Point(52, 2);
            matCodInput.Margin = new Padding(0);
            matCodInput.MinimumSize = new Size(280, 28);
            matCodInput.Name = "matCodInput";
            matCodInput.ShowAddAllButton = true;
            matCodInput.ShowDeleteButton = true;
            matCodInput.Size = new Size(414, 28);
            matCodInput.TabIndex = 0;
            matCodInput.Value = null;
            matCodInput.AddButtonClick += new EventHandler(btnAddMatCode_Click);
            matCodInput.DeleteButtonClick += new EventHandler(btnDelMatrialCod_Click);
            matCodInput.AddAllButtonClick += new EventHandler(btnAddAll_Click);
            //
            // bizLenInput
            //
            bizLenInput.BackColor = Color.Transparent;
            bizLenInput.Label = "Clip";
            bizLenInput.Location = new Point(486, 2);
            bizLenInput.Margin = new Padding(0);
            bizLenInput.MinimumSize = new Size(280, 28);
            bizLenInput.Name = "bizLenInput";
            bizLenInput.ShowDeleteButton = true;
            bizLenInput.Size = new Size(290, 28);
            bizLenInput.TabIndex = 1;
            bizLenInput.AddButtonClick += new EventHandler(btnAddThickness_Click);
            bizLenInput.DeleteButtonClick += new EventHandler(btnDelThickness_Click);
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor = SystemColors.Control;
            panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx1.Controls.Add(pnlProducts);
            panelEx1.Dock = DockStyle.Fill;
            panelEx1.Location = new Point(0, 30);
            panelEx1.Name = "panelEx1";
            panelEx1.Size = new Size(1030, 620);
            panelEx1.Style.Alignment = StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            panelEx1.TabIndex = 1;
            // 
            // pnlProduct
            // 
            pnlProducts.CanvasColor = SystemColors.Control;
            pnlProducts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pnlProducts.Controls.Add(dgvMatCodThk);
            pnlProducts.Controls.Add(pnlLeftTop);
            pnlProducts.Controls.Add(pnlLeft);
            pnlProducts.Dock = DockStyle.Fill;
            pnlProducts.Location = new Point(0, 0);
            pnlProducts.Name = "pnlProduct";
            pnlProducts.Size = new Size(1030, 620);
            pnlProducts.Style.Alignment = StringAlignment.Center;
            pnlProducts.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlProducts.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlProducts.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlProducts.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlProducts.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlProducts.Style.GradientAngle = 90;
            pnlProducts.TabIndex = 0;
            //
            // dgvMatCodThk
            //
            dgvMatCodThk.AllowDrop = true;
            dgvMatCodThk.AllowUserToAddRows = false;
            dgvMatCodThk.AllowUserToDeleteRows = false;
            dgvMatCodThk.AllowUserToResizeColumns = false;
            dgvMatCodThk.AllowUserToResizeRows = false;
            dgvMatCodThk.BackgroundColor = Color.White;
            dgvMatCodThk.BorderStyle = BorderStyle.None;
            dgvMatCodThk.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvMatCodThk.CopyAllowed = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (0));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dgvMatCodThk.DefaultCellStyle = dataGridViewCellStyle1;
            dgvMatCodThk.Dock = DockStyle.Fill;
            dgvMatCodThk.EnableWaitAnim = false;
            dgvMatCodThk.GridColor = Color.FromArgb(208, 215, 229);
            dgvMatCodThk.Location = new Point(52, 50);
            dgvMatCodThk.Margin = new Padding(0);
            dgvMatCodThk.Name = "dgvMatCodThk";
            dgvMatCodThk.OverSelection = false;
            dgvMatCodThk.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvMatCodThk.ShowCellErrors = false;
            dgvMatCodThk.ShowEditingIcon = false;
            dgvMatCodThk.ShowRowErrors = false;
            dgvMatCodThk.Size = new Size(978, 570);
            dgvMatCodThk.StandardTab = true;
            dgvMatCodThk.TabIndex = 2;
            dgvMatCodThk.CopyRequired += new MatCodThkCopyEventHandler(DgvMatCodThk_Copy);
            dgvMatCodThk.CellClick += new DataGridViewCellEventHandler(DgvMatCodThk_CellClick);
            dgvMatCodThk.CellDoubleClick += new DataGridViewCellEventHandler(DgvMatCodThk_CellDoubleClick);
            dgvMatCodThk.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(DgvMatCodThk_CellValueChanged);
            dgvMatCodThk.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(DgvMatCodThk_ColumnHeaderMouseClick);
            dgvMatCodThk.CurrentCellDirtyStateChanged += new EventHandler(DgvMatCodThk_CurrentCellDirtyStateChanged);
            dgvMatCodThk.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(DgvMatCodThk_RowHeaderMouseClick);
            dgvMatCodThk.SelectionChanged += new EventHandler(DgvMatCodThk_SelectionChanged);
            //
            // pnlLeftTop
            //
            pnlLeftTop.CanvasColor = SystemColors.Control;
            pnlLeftTop.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlLeftTop.Controls.Add(labProduct);
            pnlLeftTop.Dock = DockStyle.Top;
            pnlLeftTop.Font = new Font("Segoe UI", 15.75F);
            pnlLeftTop.Location = new Point(52, 0);
            pnlLeftTop.Name = "pnlLeftTop";
            pnlLeftTop.Padding = new Padding(1);
            pnlLeftTop.Size = new Size(978, 50);
            pnlLeftTop.Style.Alignment = StringAlignment.Center;
            pnlLeftTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlLeftTop.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlLeftTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlLeftTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlLeftTop.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            pnlLeftTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlLeftTop.Style.GradientAngle = 90;
            pnlLeftTop.TabIndex = 0;
            //
            // labProduct
            //
            labProduct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labProduct.Dock = DockStyle.Fill;
            labProduct.Font = new Font("Segoe UI", 15.75F, FontStyle.Regular, GraphicsUnit.Point, (0));
            labProduct.Location = new Point(1, 1);
            labProduct.Margin = new Padding(0);
            labProduct.Name = "labProduct";
            labProduct.Size = new Size(976, 48);
            labProduct.TabIndex = 0;
            labProduct.Text = "Clip";
            labProduct.TextAlignment = StringAlignment.Center;
            //
            // pnlLeft
            //
            pnlLeft.CanvasColor = SystemColors.Control;
            pnlLeft.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlLeft.Controls.Add(pnlLeftBottom);
            pnlLeft.Controls.Add(btnCheckAll);
            pnlLeft.Dock = DockStyle.Left;
            pnlLeft.Location = new Point(0, 0);
            pnlLeft.Name = "pnlLeft";
            pnlLeft.Padding = new Padding(1);
            pnlLeft.Size = new Size(52, 620);
            pnlLeft.Style.Alignment = StringAlignment.Center;
            pnlLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlLeft.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlLeft.Style.GradientAngle = 90;
            pnlLeft.TabIndex = 0;
            //
            // pnlLeftBottom
            //
            pnlLeftBottom.CanvasColor = SystemColors.Control;
            pnlLeftBottom.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlLeftBottom.Controls.Add(labMatCod);
            pnlLeftBottom.Dock = DockStyle.Fill;
            pnlLeftBottom.Location = new Point(1, 49);
            pnlLeftBottom.Name = "pnlLeftBottom";
            pnlLeftBottom.Size = new Size(50, 570);
            pnlLeftBottom.Style.Alignment = StringAlignment.Center;
            pnlLeftBottom.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlLeftBottom.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlLeftBottom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlLeftBottom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlLeftBottom.Style.BorderSide = eBorderSide.Top;
            pnlLeftBottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlLeftBottom.Style.GradientAngle = 90;
            pnlLeftBottom.TabIndex = 0;
            //
            // labMatCod
            //
            labMatCod.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labMatCod.Dock = DockStyle.Fill;
            labMatCod.Font = new Font("Segoe UI", 15.75F, FontStyle.Regular, GraphicsUnit.Point, (0));
            labMatCod.Location = new Point(0, 0);
            labMatCod.Margin = new Padding(0);
            labMatCod.Name = "labMatCod";
            labMatCod.Size = new Size(50, 570);
            labMatCod.TabIndex = 0;
            labMatCod.Text = "Clip";
            labMatCod.TextAlignment = StringAlignment.Center;
            labMatCod.TextOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            labMatCod.VerticalTextTopUp = false;
            //
            // btnCheckAll
            //
            btnCheckAll.BackColor = Color.Transparent;
            btnCheckAll.Border = DevComponents.DotNetBar.eBorderType.None;
            btnCheckAll.Dock = DockStyle.Top;
            btnCheckAll.Location = new Point(1, 1);
            btnCheckAll.Margin = new Padding(0);
            btnCheckAll.MinimumSize = new Size(30, 45);
            btnCheckAll.Name = "btnCheckAll";
            btnCheckAll.Size = new Size(50, 48);
            btnCheckAll.TabIndex = 1;
            btnCheckAll.CheckAllButtonClick += new EventHandler(btnCheckAll_CheckAllButtonClick);
            btnCheckAll.UncheckAllButtonClick += new EventHandler(btnCheckAll_UncheckAllButtonClick);
            //
            // matCodThkBindingSource
            //
            matCodThkBindingSource.AllowNew = false;
            //
            // MatCodThkEditor
            //
            Controls.Add(panelEx1);
            Controls.Add(pnlInput);
            Name = "ProductProcessUserControl";
            Size = new Size(1030, 650);
            pnlInput.ResumeLayout(false);
            panelEx1.ResumeLayout(false);
            pnlProducts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvMatCodThk)).EndInit();
            pnlLeftTop.ResumeLayout(false);
            pnlLeft.ResumeLayout(false);
            pnlLeftBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(matCodThkBindingSource)).EndInit();
            ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
