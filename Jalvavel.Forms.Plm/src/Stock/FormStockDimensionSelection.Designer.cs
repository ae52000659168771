namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    ///     Classe du formulaire de sélection d'un available
    /// </summary>
    public class FormStockDimensionSelection : FormBaseDialog
    {
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.PanelEx pnlFill;
        internal ElnoRa.SP_DataGridView dgvAvailableStock;
        internal DevComponents.DotNetBar.Bar barTools;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcContract;
        internal System.Windows.Forms.BindingSource bsAvailableStock;
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.LabelItem lblSpace;
        private DevComponents.DotNetBar.LabelItem lblFind;
        internal DevComponents.DotNetBar.LabelItem lblState;
        internal DevComponents.DotNetBar.LabelItem lblContract;
        internal DevComponents.DotNetBar.LabelItem lblProject;
        internal DevComponents.DotNetBar.LabelItem lblLocation;
        internal DevComponents.DotNetBar.ControlContainerItem controlContainerContract;
        internal DevComponents.DotNetBar.ControlContainerItem controlContainerProject;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProject;
        internal DevComponents.DotNetBar.ControlContainerItem controlContainerLocation;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcLocation;
        internal DevComponents.DotNetBar.CheckBoxItem chkTolerance;
        internal DevComponents.DotNetBar.ButtonItem btnSearch;

        /// <summary>
        ///     Constructor
        /// </summary>
        public FormStockDimensionSelection()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager _Resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockDimensionSelection));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            btnOk = new DevComponents.DotNetBar.ButtonItem();
            btnCancel = new DevComponents.DotNetBar.ButtonItem();
            pnlFill = new DevComponents.DotNetBar.PanelEx();
            dgvAvailableStock = new ElnoRa.SP_DataGridView();
            bsAvailableStock = new System.Windows.Forms.BindingSource(components);
            barTools = new DevComponents.DotNetBar.Bar();
            stbcContract = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            stbcProject = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            stbcLocation = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            chkTolerance = new DevComponents.DotNetBar.CheckBoxItem();
            lblSpace = new DevComponents.DotNetBar.LabelItem();
            lblContract = new DevComponents.DotNetBar.LabelItem();
            controlContainerContract = new DevComponents.DotNetBar.ControlContainerItem();
            lblProject = new DevComponents.DotNetBar.LabelItem();
            controlContainerProject = new DevComponents.DotNetBar.ControlContainerItem();
            lblLocation = new DevComponents.DotNetBar.LabelItem();
            controlContainerLocation = new DevComponents.DotNetBar.ControlContainerItem();
            btnSearch = new DevComponents.DotNetBar.ButtonItem();
            lblState = new DevComponents.DotNetBar.LabelItem();
            lblFind = new DevComponents.DotNetBar.LabelItem();
            ((System.ComponentModel.ISupportInitialize)(stateBar)).BeginInit();
            pnlPrincipal.SuspendLayout();
            pnlFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvAvailableStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsAvailableStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barTools)).BeginInit();
            barTools.SuspendLayout();
            SuspendLayout();
            // 
            // stateBar
            // 
            stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            lblState,
            btnOk,
            btnCancel});
            stateBar.Location = new System.Drawing.Point(0, 369);
            stateBar.Size = new System.Drawing.Size(1044, 42);
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(pnlFill);
            pnlPrincipal.Margin = new System.Windows.Forms.Padding(0);
            pnlPrincipal.Size = new System.Drawing.Size(1044, 369);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOk.Icon = ((System.Drawing.Icon)(_Resources.GetObject("btnOk.Icon")));
            btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOk.Name = "btnOk";
            btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnCancel.Icon = ((System.Drawing.Icon)(_Resources.GetObject("btnCancel.Icon")));
            btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            // 
            // pnlFill
            // 
            pnlFill.CanvasColor = System.Drawing.SystemColors.Control;
            pnlFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pnlFill.Controls.Add(dgvAvailableStock);
            pnlFill.Controls.Add(barTools);
            pnlFill.DisabledBackColor = System.Drawing.Color.Empty;
            pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlFill.Location = new System.Drawing.Point(0, 0);
            pnlFill.Name = "pnlFill";
            pnlFill.Size = new System.Drawing.Size(1044, 369);
            pnlFill.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlFill.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlFill.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlFill.Style.GradientAngle = 90;
            pnlFill.TabIndex = 78;
            // 
            // dgvAvailableStock
            // 
            dgvAvailableStock.AllowExpandButtons = false;
            dgvAvailableStock.AllowUserToAddRows = false;
            dgvAvailableStock.AllowUserToChangeEditGrid = true;
            dgvAvailableStock.AllowUserToDeleteRows = false;
            dgvAvailableStock.AllowUserToResizeColumns = true;
            dgvAvailableStock.AllowUserToResizeRows = false;
            dgvAvailableStock.AutoGenerateColumns = false;
            dgvAvailableStock.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dgvAvailableStock.CanEditGrid = false;
            dgvAvailableStock.CanShowToolBar = true;
            dgvAvailableStock.ColumnHeaderVisible = true;
            dgvAvailableStock.DataMember = "";
            dgvAvailableStock.DataSource = bsAvailableStock;
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle20.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvAvailableStock.DefaultCellStyle = dataGridViewCellStyle20;
            dgvAvailableStock.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvAvailableStock.EditGrid = false;
            dgvAvailableStock.EnableButtonNewInBar = true;
            dgvAvailableStock.EnableButtonSupprInBar = true;
            dgvAvailableStock.EnableWaitAnim = false;
            dgvAvailableStock.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvAvailableStock.Location = new System.Drawing.Point(0, 33);
            dgvAvailableStock.Margin = new System.Windows.Forms.Padding(4);
            dgvAvailableStock.MultiSelect = true;
            dgvAvailableStock.Name = "dgvAvailableStock";
            dgvAvailableStock.RowHeadersVisible = true;
            dgvAvailableStock.SaveConfig = true;
            dgvAvailableStock.ShowColumnContextMenu = true;
            dgvAvailableStock.ShowToolBar = true;
            dgvAvailableStock.Size = new System.Drawing.Size(1044, 336);
            dgvAvailableStock.SortString = null;
            dgvAvailableStock.StringAlphaNumeric = true;
            dgvAvailableStock.SupportFiltering = false;
            dgvAvailableStock.TabIndex = 72;
            dgvAvailableStock.TradContext = 0;
            dgvAvailableStock.VirtualMode = false;
            // 
            // barTools
            // 
            barTools.AccessibleDescription = "DotNetBar Bar (barTools)";
            barTools.AccessibleName = "DotNetBar Bar";
            barTools.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            barTools.AntiAlias = true;
            barTools.Controls.Add(stbcContract);
            barTools.Controls.Add(stbcProject);
            barTools.Controls.Add(stbcLocation);
            barTools.Dock = System.Windows.Forms.DockStyle.Top;
            barTools.DockedBorderStyle = DevComponents.DotNetBar.eBorderType.SingleLine;
            barTools.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            barTools.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            barTools.IsMaximized = false;
            barTools.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            chkTolerance,
            lblSpace,
            lblContract,
            controlContainerContract,
            lblProject,
            controlContainerProject,
            lblLocation,
            controlContainerLocation,
            lblFind,
            btnSearch});
            barTools.Location = new System.Drawing.Point(0, 0);
            barTools.Name = "barTools";
            barTools.RoundCorners = false;
            barTools.Size = new System.Drawing.Size(1044, 33);
            barTools.Stretch = true;
            barTools.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            barTools.TabIndex = 73;
            barTools.TabStop = false;
            // 
            // stbcContract
            // 
            stbcContract.BackColor = System.Drawing.Color.Transparent;
            stbcContract.DisplayButton = true;
            stbcContract.EnableButton = true;
            stbcContract.ForbiddenChars = null;
            stbcContract.Location = new System.Drawing.Point(139, 5);
            stbcContract.ManageCompany = false;
            stbcContract.MandatoryField = false;
            stbcContract.Margin = new System.Windows.Forms.Padding(0);
            stbcContract.MaxLength = 32767;
            stbcContract.Name = "stbcContract";
            stbcContract.ReadOnly = false;
            stbcContract.Size = new System.Drawing.Size(207, 22);
            stbcContract.TabIndex = 74;
            stbcContract.TitleTradKey = "Contract";
            // 
            // stbcProject
            // 
            stbcProject.BackColor = System.Drawing.Color.Transparent;
            stbcProject.DisplayButton = true;
            stbcProject.EnableButton = true;
            stbcProject.ForbiddenChars = null;
            stbcProject.Location = new System.Drawing.Point(397, 5);
            stbcProject.ManageCompany = false;
            stbcProject.MandatoryField = false;
            stbcProject.Margin = new System.Windows.Forms.Padding(0);
            stbcProject.MaxLength = 32767;
            stbcProject.Name = "stbcProject";
            stbcProject.ReadOnly = false;
            stbcProject.Size = new System.Drawing.Size(207, 22);
            stbcProject.TabIndex = 74;
            stbcProject.TitleTradKey = "Project";
            // 
            // stbcLocation
            // 
            stbcLocation.BackColor = System.Drawing.Color.Transparent;
            stbcLocation.DisplayButton = true;
            stbcLocation.EnableButton = true;
            stbcLocation.ForbiddenChars = null;
            stbcLocation.Location = new System.Drawing.Point(706, 5);
            stbcLocation.ManageCompany = false;
            stbcLocation.MandatoryField = false;
            stbcLocation.Margin = new System.Windows.Forms.Padding(0);
            stbcLocation.MaxLength = 32767;
            stbcLocation.Name = "stbcLocation";
            stbcLocation.ReadOnly = false;
            stbcLocation.Size = new System.Drawing.Size(207, 22);
            stbcLocation.TabIndex = 74;
            stbcLocation.TitleTradKey = "Location";
            // 
            // chkTolerance
            // 
            chkTolerance.Name = "chkTolerance";
            chkTolerance.Text = "Tolerance";
            // 
            // lblSpace
            // 
            lblSpace.Name = "lblSpace";
            lblSpace.PaddingLeft = 10;
            // 
            // lblContract
            // 
            lblContract.BeginGroup = true;
            lblContract.Name = "lblContract";
            lblContract.PaddingLeft = 10;
            lblContract.Text = "Contract";
            // 
            // controlContainerContract
            // 
            controlContainerContract.AllowItemResize = false;
            controlContainerContract.Control = stbcContract;
            controlContainerContract.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            controlContainerContract.Name = "controlContainerContract";
            // 
            // lblProject
            // 
            lblProject.BeginGroup = true;
            lblProject.Name = "lblProject";
            lblProject.PaddingLeft = 10;
            lblProject.Text = "Project";
            // 
            // controlContainerProject
            // 
            controlContainerProject.AllowItemResize = false;
            controlContainerProject.Control = stbcProject;
            controlContainerProject.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            controlContainerProject.Name = "controlContainerProject";
            // 
            // lblLocation
            // 
            lblLocation.BeginGroup = true;
            lblLocation.Name = "lblLocation";
            lblLocation.PaddingLeft = 10;
            lblLocation.Text = "Location";
            // 
            // controlContainerLocation
            // 
            controlContainerLocation.AllowItemResize = false;
            controlContainerLocation.Control = stbcLocation;
            controlContainerLocation.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            controlContainerLocation.Name = "controlContainerLocation";
            // 
            // btnSearch
            // 
            btnSearch.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnSearch.Image = ((System.Drawing.Image)(_Resources.GetObject("btnSearch.Image")));
            btnSearch.Name = "btnSearch";
            btnSearch.Tooltip = "Search";
            // 
            // lblState
            // 
            lblState.Name = "lblState";
            lblState.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblFind
            // 
            lblFind.Name = "lblFind";
            lblFind.PaddingLeft = 10;
            // 
            // FormStockDimensionSelection
            // 
            ((System.Windows.Forms.Form)(this)).ClientSize = new System.Drawing.Size(1044, 411);
            this.DoubleBuffered = true;
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(stateBar, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(pnlPrincipal, 0);
            ((System.Windows.Forms.Control)(this)).MinimumSize = new System.Drawing.Size(1060, 450);
            ((System.Windows.Forms.Control)(this)).Name = "FormStockDimensionSelection";
            base.ShowInTaskbar = false;
            base.Sizable = true;
            ((System.Windows.Forms.Form)(this)).StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.Windows.Forms.Control)(this)).Text = "Dimension Selection";
            ((System.ComponentModel.ISupportInitialize)(stateBar)).EndInit();
            pnlPrincipal.ResumeLayout(false);
            pnlFill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvAvailableStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsAvailableStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barTools)).EndInit();
            barTools.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
