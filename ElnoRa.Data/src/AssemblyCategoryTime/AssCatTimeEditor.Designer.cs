namespace ElnoRa.Data.AssemblyCategoryTime
{
    partial class AssCatTimeEditor
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle columnHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelTop = new DevComponents.DotNetBar.PanelEx();
            this.quantity = new QuantityInput();
            this.biz_weight = new BizLenInput();
            this.panelMain = new DevComponents.DotNetBar.PanelEx();
            this.panelGrid = new DevComponents.DotNetBar.PanelEx();
            this.dataGrid = new SP_DataGridViewX();
            this.panelColumnHeader = new DevComponents.DotNetBar.PanelEx();
            this.labelColumns = new DevComponents.DotNetBar.LabelX();
            this.panelRowHeader = new DevComponents.DotNetBar.PanelEx();
            this.panelRowLabel = new DevComponents.DotNetBar.PanelEx();
            this.labelRows = new DevComponents.DotNetBar.LabelX();
            this.checkAllButtons = new CheckAllButtons();
            this.panelTop.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.panelColumnHeader.SuspendLayout();
            this.panelRowHeader.SuspendLayout();
            this.panelRowLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelTop.Controls.Add(this.quantity);
            this.panelTop.Controls.Add(this.biz_weight);
            this.panelTop.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(978, 30);
            this.panelTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelTop.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelTop.Style.GradientAngle = 90;
            this.panelTop.TabIndex = 4;
            // 
            // quantity
            // 
            this.quantity.BackColor = System.Drawing.Color.Transparent;
            this.quantity.Label = "";
            this.quantity.Location = new System.Drawing.Point(486, 2);
            this.quantity.Margin = new System.Windows.Forms.Padding(0);
            this.quantity.MaxValue = int.MaxValue;
            this.quantity.MinimumSize = new System.Drawing.Size(280, 28);
            this.quantity.MinValue = int.MinValue;
            this.quantity.Name = "quantity";
            this.quantity.ShowDeleteButton = true;
            this.quantity.Size = new System.Drawing.Size(280, 28);
            this.quantity.TabIndex = 1;
            this.quantity.Value = 0;
            this.quantity.AddButtonClick += new System.EventHandler(this.quantity_AddButtonClick);
            this.quantity.DeleteButtonClick += new System.EventHandler(this.quantity_DeleteButtonClick);
            // 
            // biz_weight
            // 
            this.biz_weight.BackColor = System.Drawing.Color.Transparent;
            this.biz_weight.Label = "";
            this.biz_weight.Location = new System.Drawing.Point(52, 2);
            this.biz_weight.Margin = new System.Windows.Forms.Padding(0);
            this.biz_weight.MinimumSize = new System.Drawing.Size(280, 28);
            this.biz_weight.Name = "biz_weight";
            this.biz_weight.ShowDeleteButton = true;
            this.biz_weight.Size = new System.Drawing.Size(290, 28);
            this.biz_weight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.biz_weight.TabIndex = 0;
            this.biz_weight.AddButtonClick += new System.EventHandler(this.weight_AddButtonClick);
            this.biz_weight.DeleteButtonClick += new System.EventHandler(this.weight_DeleteButtonClick);
            // 
            // panelMain
            // 
            this.panelMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelMain.Controls.Add(this.panelGrid);
            this.panelMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 30);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(978, 540);
            this.panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            this.panelMain.TabIndex = 8;
            // 
            // panelGrid
            // 
            this.panelGrid.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelGrid.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelGrid.Controls.Add(this.dataGrid);
            this.panelGrid.Controls.Add(this.panelColumnHeader);
            this.panelGrid.Controls.Add(this.panelRowHeader);
            this.panelGrid.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(0, 0);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(978, 540);
            this.panelGrid.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelGrid.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelGrid.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelGrid.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelGrid.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelGrid.Style.GradientAngle = 90;
            this.panelGrid.TabIndex = 0;
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToResizeColumns = false;
            this.dataGrid.AllowUserToResizeRows = false;
            this.dataGrid.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            columnHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersCellStyle.Font = new System.Drawing.Font(DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeadersCellStyle.ForeColor = System.Drawing.Color.Black;
            columnHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            columnHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            defaultCellStyle.Font = new System.Drawing.Font(DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = System.Drawing.Color.Black;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGrid.DefaultCellStyle = defaultCellStyle;
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.EnableHeadersVisualStyles = false;
            this.dataGrid.EnableWaitAnim = false;
            this.dataGrid.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dataGrid.Location = new System.Drawing.Point(52, 50);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.OverSelection = false;
            rowHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeadersCellStyle.Font = new System.Drawing.Font(DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeadersCellStyle.ForeColor = System.Drawing.Color.Black;
            rowHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeadersCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            rowHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            this.dataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGrid.ShowCellErrors = false;
            this.dataGrid.ShowEditingIcon = false;
            this.dataGrid.ShowRowErrors = false;
            this.dataGrid.Size = new System.Drawing.Size(926, 490);
            this.dataGrid.StandardTab = true;
            this.dataGrid.TabIndex = 2;
            // 
            // panelColumnHeader
            // 
            this.panelColumnHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelColumnHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelColumnHeader.Controls.Add(this.labelColumns);
            this.panelColumnHeader.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelColumnHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelColumnHeader.Font = new System.Drawing.Font(DefaultFont.FontFamily, 15.75F);
            this.panelColumnHeader.Location = new System.Drawing.Point(52, 0);
            this.panelColumnHeader.Name = "panelColumnHeader";
            this.panelColumnHeader.Padding = new System.Windows.Forms.Padding(1);
            this.panelColumnHeader.Size = new System.Drawing.Size(926, 50);
            this.panelColumnHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelColumnHeader.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelColumnHeader.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelColumnHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelColumnHeader.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelColumnHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelColumnHeader.Style.GradientAngle = 90;
            this.panelColumnHeader.TabIndex = 0;
            // 
            // labelColumns
            // 
            this.labelColumns.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelColumns.Font = new System.Drawing.Font(DefaultFont.FontFamily, 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelColumns.Location = new System.Drawing.Point(1, 1);
            this.labelColumns.Margin = new System.Windows.Forms.Padding(0);
            this.labelColumns.Name = "labelColumns";
            this.labelColumns.Size = new System.Drawing.Size(924, 48);
            this.labelColumns.TabIndex = 0;
            this.labelColumns.Text = "";
            this.labelColumns.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // panelRowHeader
            // 
            this.panelRowHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelRowHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelRowHeader.Controls.Add(this.panelRowLabel);
            this.panelRowHeader.Controls.Add(this.checkAllButtons);
            this.panelRowHeader.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelRowHeader.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelRowHeader.Location = new System.Drawing.Point(0, 0);
            this.panelRowHeader.Name = "panelRowHeader";
            this.panelRowHeader.Padding = new System.Windows.Forms.Padding(1);
            this.panelRowHeader.Size = new System.Drawing.Size(52, 540);
            this.panelRowHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelRowHeader.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelRowHeader.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelRowHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelRowHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelRowHeader.Style.GradientAngle = 90;
            this.panelRowHeader.TabIndex = 0;
            // 
            // panelRowLabel
            // 
            this.panelRowLabel.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelRowLabel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelRowLabel.Controls.Add(this.labelRows);
            this.panelRowLabel.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelRowLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRowLabel.Location = new System.Drawing.Point(1, 49);
            this.panelRowLabel.Name = "panelRowLabel";
            this.panelRowLabel.Size = new System.Drawing.Size(50, 490);
            this.panelRowLabel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelRowLabel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelRowLabel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelRowLabel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelRowLabel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.panelRowLabel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelRowLabel.Style.GradientAngle = 90;
            this.panelRowLabel.TabIndex = 0;
            // 
            // labelRows
            // 
            this.labelRows.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRows.Font = new System.Drawing.Font(DefaultFont.FontFamily, 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRows.Location = new System.Drawing.Point(0, 0);
            this.labelRows.Margin = new System.Windows.Forms.Padding(0);
            this.labelRows.Name = "labelRows";
            this.labelRows.Size = new System.Drawing.Size(50, 490);
            this.labelRows.TabIndex = 0;
            this.labelRows.Text = "";
            this.labelRows.TextAlignment = System.Drawing.StringAlignment.Center;
            this.labelRows.TextOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.labelRows.VerticalTextTopUp = false;
            // 
            // checkAllButtons
            // 
            this.checkAllButtons.BackColor = System.Drawing.Color.Transparent;
            this.checkAllButtons.Border = DevComponents.DotNetBar.eBorderType.None;
            this.checkAllButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkAllButtons.Location = new System.Drawing.Point(1, 1);
            this.checkAllButtons.Margin = new System.Windows.Forms.Padding(0);
            this.checkAllButtons.MinimumSize = new System.Drawing.Size(30, 45);
            this.checkAllButtons.Name = "checkAllButtons";
            this.checkAllButtons.Size = new System.Drawing.Size(50, 48);
            this.checkAllButtons.TabIndex = 1;
            // 
            // AssCatTimeEditor
            // 
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelTop);
            this.Name = "AssCatTimeEditor";
            this.Size = new System.Drawing.Size(978, 570);
            this.panelTop.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.panelColumnHeader.ResumeLayout(false);
            this.panelRowHeader.ResumeLayout(false);
            this.panelRowLabel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.PanelEx panelTop;
        private BizLenInput biz_weight;
        private DevComponents.DotNetBar.PanelEx panelMain;
        private DevComponents.DotNetBar.PanelEx panelGrid;
        private DevComponents.DotNetBar.PanelEx panelColumnHeader;
        private DevComponents.DotNetBar.LabelX labelColumns;
        private DevComponents.DotNetBar.PanelEx panelRowHeader;
        private DevComponents.DotNetBar.PanelEx panelRowLabel;
        private DevComponents.DotNetBar.LabelX labelRows;
        private CheckAllButtons checkAllButtons;
        private QuantityInput quantity;
        private SP_DataGridViewX dataGrid;
    }
}
