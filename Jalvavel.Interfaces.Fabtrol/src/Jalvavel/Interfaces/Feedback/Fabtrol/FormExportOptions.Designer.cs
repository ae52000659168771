using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using Jalvavel.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Data;
using DevComponents.DotNetBar.Rendering;
namespace Jalvavel.Interfaces.Feedback.Fabtrol
{
    public class FormExportOptions : FormBase
    {
        #region Fields

        private IContainer components;
        private DevComponents.DotNetBar.Bar _bar1;
        private ButtonItem _btnCancel;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        internal DevComponents.DotNetBar.LabelX lblFabTrolUserPassword;
        internal DevComponents.DotNetBar.LabelX lblFabTrolUserName;
        internal DevComponents.DotNetBar.LabelX lblFabTrolFolder;
        private ElnoRa.SPTextBox tbFabTrolUserPassword;
        private ElnoRa.SPTextBox tbFabTrolUserName;
        internal System.Windows.Forms.BindingSource bsOptions;
        private ElnoRa.PathTextBox path_tb;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private GroupPanel PART_panel_connection;
        private System.Windows.Forms.BindingSource BS_bindingTable_WorkstationBinding;
        internal DevComponents.DotNetBar.ButtonX btnCheckConnection;
        internal DevComponents.DotNetBar.SuperTabControl stcGeneral;
        internal DevComponents.DotNetBar.SuperTabItem stiBinding;
        internal DevComponents.DotNetBar.SuperTabItem stiGeneral;
        private System.Windows.Forms.DataGridViewTextBoxColumn _col_workstationProfile;
        private System.Windows.Forms.DataGridViewTextBoxColumn _col_workstationProgarlaVel;
        private System.Windows.Forms.DataGridViewTextBoxColumn _col_employeeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _col_employeeCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn _col_serviceScope;
        private System.Windows.Forms.DataGridViewTextBoxColumn _col_SeqDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn _col_sequenceCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn _col_sharedOrigin;
        private System.Windows.Forms.DataGridViewTextBoxColumn _col_sharedPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn _col_sharedUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _col_sharedUserPassword;
        private System.Windows.Forms.DataGridViewTextBoxColumn _col_directoryName;
        internal SP_DataGridView dgvWorkstationBinding;
        private DevComponents.DotNetBar.LabelX _sxlLabel39;
        private DevComponents.DotNetBar.LabelX _sxlLabel18;
        internal SpComboBox cbEmployee;
        private LabelX lblPhase;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal CheckBoxX chbDataChecking;
        private SpComboBox cbx_Sequence;
        internal System.Windows.Forms.BindingSource bsDrawingSequenceTypeCollection;

        #endregion Fields

        #region Properties

        public System.Windows.Forms.Control PnlPrincipal { get { return this.panelEx1; } }

        #endregion Properties

        #region Constructors

        public FormExportOptions()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        private void btnCancel_Click(object c, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnOk_Click(object c, System.EventArgs e)
        {
            this.Validate();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportOptions));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this._bar1 = new DevComponents.DotNetBar.Bar();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this._btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.stcGeneral = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.cbx_Sequence = new ElnoRa.SpComboBox();
            this.bsDrawingSequenceTypeCollection = new System.Windows.Forms.BindingSource(this.components);
            this.lblPhase = new DevComponents.DotNetBar.LabelX();
            this.cbEmployee = new ElnoRa.SpComboBox();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this._sxlLabel39 = new DevComponents.DotNetBar.LabelX();
            this._sxlLabel18 = new DevComponents.DotNetBar.LabelX();
            this.dgvWorkstationBinding = new ElnoRa.SP_DataGridView();
            this.BS_bindingTable_WorkstationBinding = new System.Windows.Forms.BindingSource(this.components);
            this.stiBinding = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.chbDataChecking = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.PART_panel_connection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnCheckConnection = new DevComponents.DotNetBar.ButtonX();
            this.lblFabTrolFolder = new DevComponents.DotNetBar.LabelX();
            this.tbFabTrolUserPassword = new ElnoRa.SPTextBox();
            this.path_tb = new ElnoRa.PathTextBox();
            this.lblFabTrolUserName = new DevComponents.DotNetBar.LabelX();
            this.lblFabTrolUserPassword = new DevComponents.DotNetBar.LabelX();
            this.tbFabTrolUserName = new ElnoRa.SPTextBox();
            this.stiGeneral = new DevComponents.DotNetBar.SuperTabItem();
            this._col_workstationProfile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._col_workstationProgarlaVel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._col_employeeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._col_employeeCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._col_serviceScope = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._col_SeqDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._col_sequenceCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._col_sharedOrigin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._col_sharedPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._col_sharedUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._col_sharedUserPassword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._col_directoryName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._bar1)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stcGeneral)).BeginInit();
            this.stcGeneral.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDrawingSequenceTypeCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWorkstationBinding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BS_bindingTable_WorkstationBinding)).BeginInit();
            this.superTabControlPanel1.SuspendLayout();
            this.PART_panel_connection.SuspendLayout();
            this.SuspendLayout();
            // 
            // _bar1
            // 
            this._bar1.AntiAlias = true;
            this._bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this._bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._bar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this._bar1.IsMaximized = false;
            this._bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this._btnCancel});
            this._bar1.Location = new System.Drawing.Point(0, 328);
            this._bar1.Name = "_bar1";
            this._bar1.RoundCorners = false;
            this._bar1.Size = new System.Drawing.Size(525, 42);
            this._bar1.Stretch = true;
            this._bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._bar1.TabIndex = 6;
            this._bar1.TabStop = false;
            this._bar1.Text = "barButtons";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this._btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("_btnCancel.Icon")));
            this._btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Text = "&Cancel";
            this._btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.stcGeneral);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(525, 328);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // stcGeneral
            // 
            this.stcGeneral.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            // 
            // 
            // 
            this.stcGeneral.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.stcGeneral.ControlBox.MenuBox.Name = "";
            this.stcGeneral.ControlBox.MenuBox.Visible = false;
            this.stcGeneral.ControlBox.Name = "";
            this.stcGeneral.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stcGeneral.ControlBox.MenuBox,
            this.stcGeneral.ControlBox.CloseBox});
            this.stcGeneral.Controls.Add(this.superTabControlPanel2);
            this.stcGeneral.Controls.Add(this.superTabControlPanel1);
            this.stcGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcGeneral.ForeColor = System.Drawing.Color.Black;
            this.stcGeneral.Location = new System.Drawing.Point(0, 0);
            this.stcGeneral.Name = "stcGeneral";
            this.stcGeneral.ReorderTabsEnabled = true;
            this.stcGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.stcGeneral.SelectedTabIndex = 1;
            this.stcGeneral.Size = new System.Drawing.Size(525, 328);
            this.stcGeneral.TabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stcGeneral.TabIndex = 18;
            this.stcGeneral.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiGeneral,
            this.stiBinding});
            this.stcGeneral.Text = "superTabControl1";
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.cbx_Sequence);
            this.superTabControlPanel2.Controls.Add(this.lblPhase);
            this.superTabControlPanel2.Controls.Add(this.cbEmployee);
            this.superTabControlPanel2.Controls.Add(this._sxlLabel39);
            this.superTabControlPanel2.Controls.Add(this._sxlLabel18);
            this.superTabControlPanel2.Controls.Add(this.dgvWorkstationBinding);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(525, 303);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.stiBinding;
            // 
            // cbx_Sequence
            // 
            this.cbx_Sequence.DataBindings.Add(new System.Windows.Forms.Binding("Code", this.bsOptions, "Sequence", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbx_Sequence.DataSource = this.bsDrawingSequenceTypeCollection;
            this.cbx_Sequence.DisplayMember = "Text";
            this.cbx_Sequence.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbx_Sequence.ForeColor = System.Drawing.Color.Black;
            this.cbx_Sequence.FormattingEnabled = true;
            this.cbx_Sequence.ItemHeight = 14;
            this.cbx_Sequence.Location = new System.Drawing.Point(25, 269);
            this.cbx_Sequence.Name = "cbx_Sequence";
            this.cbx_Sequence.Size = new System.Drawing.Size(141, 20);
            this.cbx_Sequence.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbx_Sequence.TabIndex = 11;
            this.cbx_Sequence.ValueMember = "Value";
            // 
            // bsDrawingSequenceTypeCollection
            // 
            this.bsDrawingSequenceTypeCollection.DataSource = typeof(Jalvavel.Interfaces.Feedback.Fabtrol.DrawingSequenceTypeCollection);
            // 
            // lblPhase
            // 
            this.lblPhase.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lblPhase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPhase.Location = new System.Drawing.Point(12, 242);
            this.lblPhase.Name = "lblPhase";
            this.lblPhase.Size = new System.Drawing.Size(108, 23);
            this.lblPhase.TabIndex = 4;
            this.lblPhase.Text = "Phase:";
            // 
            // cbEmployee
            // 
            this.cbEmployee.DataBindings.Add(new System.Windows.Forms.Binding("Code", this.bsOptions, "Worker", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbEmployee.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbEmployee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEmployee.ForeColor = System.Drawing.Color.Black;
            this.cbEmployee.FormattingEnabled = true;
            this.cbEmployee.ItemHeight = 14;
            this.cbEmployee.Location = new System.Drawing.Point(25, 37);
            this.cbEmployee.Name = "cbEmployee";
            this.cbEmployee.Size = new System.Drawing.Size(244, 20);
            this.cbEmployee.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbEmployee.TabIndex = 3;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Feedback.Fabtrol.ExportOptions);
            // 
            // _sxlLabel39
            // 
            this._sxlLabel39.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this._sxlLabel39.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._sxlLabel39.Location = new System.Drawing.Point(12, 10);
            this._sxlLabel39.Name = "_sxlLabel39";
            this._sxlLabel39.Size = new System.Drawing.Size(108, 23);
            this._sxlLabel39.TabIndex = 2;
            this._sxlLabel39.Text = "Employee:";
            // 
            // _sxlLabel18
            // 
            this._sxlLabel18.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this._sxlLabel18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._sxlLabel18.Location = new System.Drawing.Point(12, 64);
            this._sxlLabel18.Name = "_sxlLabel18";
            this._sxlLabel18.Size = new System.Drawing.Size(108, 23);
            this._sxlLabel18.TabIndex = 1;
            this._sxlLabel18.Text = "Schedulers:";
            // 
            // dgvWorkstationBinding
            // 
            this.dgvWorkstationBinding.AllowExpandButtons = false;
            this.dgvWorkstationBinding.AllowUserToAddRows = true;
            this.dgvWorkstationBinding.AllowUserToChangeEditGrid = false;
            this.dgvWorkstationBinding.AllowUserToDeleteRows = true;
            this.dgvWorkstationBinding.AllowUserToOrderColumns = false;
            this.dgvWorkstationBinding.AllowUserToResizeColumns = true;
            this.dgvWorkstationBinding.AllowUserToResizeRows = false;
            this.dgvWorkstationBinding.AutoGenerateColumns = false;
            this.dgvWorkstationBinding.BackgroundColor = System.Drawing.Color.White;
            this.dgvWorkstationBinding.CanEditGrid = true;
            this.dgvWorkstationBinding.CanShowToolBar = false;
            this.dgvWorkstationBinding.ColumnHeaderVisible = true;
            this.dgvWorkstationBinding.DataMember = "";
            this.dgvWorkstationBinding.DataSource = this.BS_bindingTable_WorkstationBinding;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvWorkstationBinding.DefaultCellStyle = dataGridViewCellStyle;
            this.dgvWorkstationBinding.EditGrid = true;
            this.dgvWorkstationBinding.EnableButtonNewInBar = true;
            this.dgvWorkstationBinding.EnableButtonSupprInBar = true;
            this.dgvWorkstationBinding.EnableWaitAnim = false;
            this.dgvWorkstationBinding.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.dgvWorkstationBinding.Location = new System.Drawing.Point(25, 93);
            this.dgvWorkstationBinding.Margin = new System.Windows.Forms.Padding(4);
            this.dgvWorkstationBinding.MultiSelect = false;
            this.dgvWorkstationBinding.Name = "dgvWorkstationBinding";
            this.dgvWorkstationBinding.RowHeadersVisible = true;
            this.dgvWorkstationBinding.SaveConfig = false;
            this.dgvWorkstationBinding.ShowColumnContextMenu = true;
            this.dgvWorkstationBinding.ShowToolBar = false;
            this.dgvWorkstationBinding.Size = new System.Drawing.Size(473, 138);
            this.dgvWorkstationBinding.SortString = null;
            this.dgvWorkstationBinding.StringAlphaNumeric = true;
            this.dgvWorkstationBinding.SupportFiltering = false;
            this.dgvWorkstationBinding.TabIndex = 0;
            this.dgvWorkstationBinding.VirtualMode = false;
            // 
            // BS_bindingTable_WorkstationBinding
            // 
            this.BS_bindingTable_WorkstationBinding.DataMember = "WorkerProfileBinding";
            this.BS_bindingTable_WorkstationBinding.DataSource = this.bsOptions;
            // 
            // stiBinding
            // 
            this.stiBinding.AttachedControl = this.superTabControlPanel2;
            this.stiBinding.GlobalItem = false;
            this.stiBinding.Name = "stiBinding";
            this.stiBinding.Text = "Binding";
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.chbDataChecking);
            this.superTabControlPanel1.Controls.Add(this.PART_panel_connection);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(525, 303);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.stiGeneral;
            // 
            // chbDataChecking
            // 
            this.chbDataChecking.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.chbDataChecking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDataChecking.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "DataChecking", true));
            this.chbDataChecking.Location = new System.Drawing.Point(25, 180);
            this.chbDataChecking.Name = "chbDataChecking";
            this.chbDataChecking.Size = new System.Drawing.Size(473, 23);
            this.chbDataChecking.TabIndex = 18;
            this.chbDataChecking.Text = "Scheduling Active";
            // 
            // PART_panel_connection
            // 
            this.PART_panel_connection.BackColor = System.Drawing.SystemColors.Window;
            this.PART_panel_connection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PART_panel_connection.Controls.Add(this.btnCheckConnection);
            this.PART_panel_connection.Controls.Add(this.lblFabTrolFolder);
            this.PART_panel_connection.Controls.Add(this.tbFabTrolUserPassword);
            this.PART_panel_connection.Controls.Add(this.path_tb);
            this.PART_panel_connection.Controls.Add(this.lblFabTrolUserName);
            this.PART_panel_connection.Controls.Add(this.lblFabTrolUserPassword);
            this.PART_panel_connection.Controls.Add(this.tbFabTrolUserName);
            this.PART_panel_connection.DisabledBackColor = System.Drawing.Color.Empty;
            this.PART_panel_connection.Location = new System.Drawing.Point(25, 15);
            this.PART_panel_connection.Name = "PART_panel_connection";
            this.PART_panel_connection.Size = new System.Drawing.Size(476, 143);
            // 
            // 
            // 
            this.PART_panel_connection.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PART_panel_connection.Style.BackColorGradientAngle = 90;
            this.PART_panel_connection.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PART_panel_connection.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PART_panel_connection.Style.BorderBottomWidth = 1;
            this.PART_panel_connection.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PART_panel_connection.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PART_panel_connection.Style.BorderLeftWidth = 1;
            this.PART_panel_connection.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PART_panel_connection.Style.BorderRightWidth = 1;
            this.PART_panel_connection.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PART_panel_connection.Style.BorderTopWidth = 1;
            this.PART_panel_connection.Style.CornerDiameter = 4;
            this.PART_panel_connection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.PART_panel_connection.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PART_panel_connection.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PART_panel_connection.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.PART_panel_connection.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PART_panel_connection.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PART_panel_connection.TabIndex = 17;
            this.PART_panel_connection.Text = "Connection with Fabtrol";
            // 
            // btnCheckConnection
            // 
            this.btnCheckConnection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCheckConnection.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCheckConnection.Location = new System.Drawing.Point(361, 48);
            this.btnCheckConnection.Name = "btnCheckConnection";
            this.btnCheckConnection.Size = new System.Drawing.Size(78, 23);
            this.btnCheckConnection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnCheckConnection.TabIndex = 17;
            this.btnCheckConnection.Text = "Test Connection";
            // 
            // lblFabTrolFolder
            // 
            this.lblFabTrolFolder.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblFabTrolFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFabTrolFolder.Location = new System.Drawing.Point(16, 16);
            this.lblFabTrolFolder.Name = "lblFabTrolFolder";
            this.lblFabTrolFolder.Size = new System.Drawing.Size(100, 18);
            this.lblFabTrolFolder.TabIndex = 13;
            this.lblFabTrolFolder.Text = "Fabtrol Folder:";
            // 
            // tbFabTrolUserPassword
            // 
            this.tbFabTrolUserPassword.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbFabTrolUserPassword.Border.Class = "TextBoxBorder";
            this.tbFabTrolUserPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFabTrolUserPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "FabTrolUserPassword", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbFabTrolUserPassword.DisabledBackColor = System.Drawing.Color.White;
            this.tbFabTrolUserPassword.ForeColor = System.Drawing.Color.Black;
            this.tbFabTrolUserPassword.Location = new System.Drawing.Point(122, 85);
            this.tbFabTrolUserPassword.Name = "tbFabTrolUserPassword";
            this.tbFabTrolUserPassword.Size = new System.Drawing.Size(218, 20);
            this.tbFabTrolUserPassword.TabIndex = 12;
            this.tbFabTrolUserPassword.UseSystemPasswordChar = true;
            // 
            // path_tb
            // 
            // 
            // 
            // 
            this.path_tb.BackgroundStyle.Class = "TextBoxBorder";
            this.path_tb.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.path_tb.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "FabTrolPath", true));
            this.path_tb.Location = new System.Drawing.Point(122, 16);
            this.path_tb.Name = "path_tb";
            this.path_tb.Size = new System.Drawing.Size(317, 19);
            this.path_tb.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.path_tb.TabIndex = 16;
            this.path_tb.Text = "";
            this.path_tb.ValidateOnValidPath = true;
            // 
            // lblFabTrolUserName
            // 
            this.lblFabTrolUserName.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblFabTrolUserName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFabTrolUserName.Location = new System.Drawing.Point(16, 50);
            this.lblFabTrolUserName.Name = "lblFabTrolUserName";
            this.lblFabTrolUserName.Size = new System.Drawing.Size(100, 18);
            this.lblFabTrolUserName.TabIndex = 14;
            this.lblFabTrolUserName.Text = "UserName";
            // 
            // lblFabTrolUserPassword
            // 
            this.lblFabTrolUserPassword.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblFabTrolUserPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFabTrolUserPassword.Location = new System.Drawing.Point(16, 85);
            this.lblFabTrolUserPassword.Name = "lblFabTrolUserPassword";
            this.lblFabTrolUserPassword.Size = new System.Drawing.Size(100, 18);
            this.lblFabTrolUserPassword.TabIndex = 15;
            this.lblFabTrolUserPassword.Text = "Password";
            // 
            // tbFabTrolUserName
            // 
            this.tbFabTrolUserName.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbFabTrolUserName.Border.Class = "TextBoxBorder";
            this.tbFabTrolUserName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFabTrolUserName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "FabTrolUserName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbFabTrolUserName.DisabledBackColor = System.Drawing.Color.White;
            this.tbFabTrolUserName.ForeColor = System.Drawing.Color.Black;
            this.tbFabTrolUserName.Location = new System.Drawing.Point(122, 50);
            this.tbFabTrolUserName.Name = "tbFabTrolUserName";
            this.tbFabTrolUserName.Size = new System.Drawing.Size(218, 20);
            this.tbFabTrolUserName.TabIndex = 11;
            // 
            // stiGeneral
            // 
            this.stiGeneral.AttachedControl = this.superTabControlPanel1;
            this.stiGeneral.GlobalItem = false;
            this.stiGeneral.Name = "stiGeneral";
            this.stiGeneral.Text = "&General";
            // 
            // _col_workstationProfile
            // 
            this._col_workstationProfile.DataPropertyName = "Code";
            this._col_workstationProfile.HeaderText = "Code";
            this._col_workstationProfile.Name = "_col_workstationProfile";
            // 
            // _col_workstationProgarlaVel
            // 
            this._col_workstationProgarlaVel.DataPropertyName = "Description";
            this._col_workstationProgarlaVel.HeaderText = "Description";
            this._col_workstationProgarlaVel.Name = "_col_workstationProgarlaVel";
            // 
            // _col_employeeName
            // 
            this._col_employeeName.DataPropertyName = "FabTrolCode";
            this._col_employeeName.HeaderText = "FabTrolCode";
            this._col_employeeName.Name = "_col_employeeName";
            // 
            // _col_employeeCode
            // 
            this._col_employeeCode.DataPropertyName = "Code";
            this._col_employeeCode.HeaderText = "Code";
            this._col_employeeCode.Name = "_col_employeeCode";
            // 
            // _col_serviceScope
            // 
            this._col_serviceScope.DataPropertyName = "Description";
            this._col_serviceScope.HeaderText = "Description";
            this._col_serviceScope.Name = "_col_serviceScope";
            // 
            // _col_SeqDescription
            // 
            this._col_SeqDescription.DataPropertyName = "FabTrolCode";
            this._col_SeqDescription.HeaderText = "FabTrolCode";
            this._col_SeqDescription.Name = "_col_SeqDescription";
            // 
            // _col_sequenceCode
            // 
            this._col_sequenceCode.DataPropertyName = "Code";
            this._col_sequenceCode.HeaderText = "Code";
            this._col_sequenceCode.Name = "_col_sequenceCode";
            // 
            // _col_sharedOrigin
            // 
            this._col_sharedOrigin.DataPropertyName = "Description";
            this._col_sharedOrigin.HeaderText = "Description";
            this._col_sharedOrigin.Name = "_col_sharedOrigin";
            // 
            // _col_sharedPath
            // 
            this._col_sharedPath.DataPropertyName = "FabTrolCode";
            this._col_sharedPath.HeaderText = "FabTrolCode";
            this._col_sharedPath.Name = "_col_sharedPath";
            // 
            // _col_sharedUserName
            // 
            this._col_sharedUserName.DataPropertyName = "Code";
            this._col_sharedUserName.HeaderText = "Code";
            this._col_sharedUserName.Name = "_col_sharedUserName";
            // 
            // _col_sharedUserPassword
            // 
            this._col_sharedUserPassword.DataPropertyName = "Description";
            this._col_sharedUserPassword.HeaderText = "Description";
            this._col_sharedUserPassword.Name = "_col_sharedUserPassword";
            // 
            // _col_directoryName
            // 
            this._col_directoryName.DataPropertyName = "FabTrolCode";
            this._col_directoryName.HeaderText = "FabTrolCode";
            this._col_directoryName.Name = "_col_directoryName";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(525, 370);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this._bar1);
            this.DoubleBuffered = true;
            this.HelpId = 150;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export to FabTrol";
            ((System.ComponentModel.ISupportInitialize)(this._bar1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stcGeneral)).EndInit();
            this.stcGeneral.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsDrawingSequenceTypeCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWorkstationBinding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BS_bindingTable_WorkstationBinding)).EndInit();
            this.superTabControlPanel1.ResumeLayout(false);
            this.PART_panel_connection.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Methods
    }
}
