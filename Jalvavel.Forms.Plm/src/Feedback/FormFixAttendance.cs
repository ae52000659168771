#pragma warning disable 1591
namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// This hides the form from the designer toolbox, while it can still be opened in the designer.
    /// </summary>
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public class FormFixAttendance : global::Jalvavel.Forms.Data.FormStandard
    {
        /// <summary>
        /// This container is created first in InitializeComponent because the binding sources and
        /// the image list register with it in their constructors.
        /// </summary>
        private global::System.ComponentModel.IContainer components;
        /// <summary>
        /// Linked to stiWorkstation both ways: its TabItem points to the tab, and the tab's
        /// AttachedControl points back to this panel.
        /// </summary>
        internal global::DevComponents.DotNetBar.SuperTabControlPanel stcpWorkstation;

        internal global::DevComponents.DotNetBar.SuperTabItem stiWorkstation;

        /// <summary>
        /// Tabs are added as workstation then employee, so SelectedTabIndex = 1 opens the form on
        /// the employee tab; ReorderTabsEnabled lets the user change that order.
        /// </summary>
        internal global::DevComponents.DotNetBar.SuperTabControl stcMain;

        internal global::DevComponents.DotNetBar.SuperTabControlPanel stcpEmployee;

        internal global::DevComponents.DotNetBar.SuperTabItem stiEmployee;

        /// <summary>
        /// AutoGenerateColumns is false and no columns are added here; the grid is read-only,
        /// allows no add or delete, and allows single selection only.
        /// </summary>
        internal global::ElnoRa.SP_DataGridView dgvWorkstation;

        internal global::ElnoRa.SpTableLayoutPanel sptlpWorkstation;

        /// <summary>
        /// DataSource is set to a type rather than a list, so the source exposes that type's
        /// properties until real data is assigned.
        /// </summary>
        internal global::System.Windows.Forms.BindingSource bsWsActivity;

        /// <summary>
        /// Appended to the inherited tsBtnTools menu with an F5 shortcut; its icon is read under
        /// the resource key "ipControlBox.Icon".
        /// </summary>
        internal global::DevComponents.DotNetBar.ButtonItem btnRefresh;

        internal global::DevComponents.DotNetBar.PanelEx pnlAttendanceWsDelail;

        internal global::DevComponents.DotNetBar.Controls.GroupPanel gpWsDetailInfo;

        internal global::DevComponents.DotNetBar.LabelX lblWsDescription;

        internal global::DevComponents.DotNetBar.LabelX lblWsName;

        internal global::ElnoRa.SPTextBox tbWsName;

        internal global::ElnoRa.SPTextBox tbWsDescription;

        /// <summary>
        /// Docked to the bottom of the detail group, so it stays under the name and date fields
        /// when the group resizes.
        /// </summary>
        internal global::DevComponents.DotNetBar.Controls.WarningBox wbWsInfo;

        /// <summary>
        /// Owned by components, so it is disposed with the container; it loads three keyed images
        /// from a resource stream, and no control here uses them.
        /// </summary>
        internal global::System.Windows.Forms.ImageList ilLargeIcons;

        /// <summary>
        /// Starts hidden at y 261, just under the detail group, which spans y 3 to 253.
        /// </summary>
        internal global::System.Windows.Forms.Panel pnlWsCorrectError;

        internal global::DevComponents.DotNetBar.PanelEx pnlexWsCorrectError;

        internal global::DevComponents.DotNetBar.LabelX lblWsCorrectError;

        /// <summary>
        /// Same 60/40 grid-and-detail split as the workstation tab.
        /// </summary>
        internal global::ElnoRa.SpTableLayoutPanel sptlpEmploye;

        internal global::ElnoRa.SP_DataGridView dgvEmployee;

        internal global::System.Windows.Forms.BindingSource bsEmployeeActivity;

        internal global::DevComponents.DotNetBar.PanelEx pnlAttendanceEmpDetail;

        internal global::DevComponents.DotNetBar.Controls.GroupPanel gpEmpDetailInfo;

        internal global::DevComponents.DotNetBar.LabelX lplEmpFirstName;

        internal global::DevComponents.DotNetBar.LabelX lblEmpName;

        internal global::ElnoRa.SPTextBox tbEmpName;

        internal global::ElnoRa.SPTextBox tbEmpFirstName;

        internal global::DevComponents.DotNetBar.Controls.WarningBox wbEmpInfo;

        internal global::DevComponents.DotNetBar.LabelX lblWsDateOut;

        internal global::DevComponents.DotNetBar.LabelX lblWsDateIn;

        /// <summary>
        /// Shows date and time as dd/MM/yyyy HH:mm; its calendar starts weeks on Monday and shows
        /// Clear and Today buttons.
        /// </summary>
        internal global::ValvoNia.UI.SpDateTimeInput dtiWsDateOut;

        internal global::ValvoNia.UI.SpDateTimeInput dtiWsDateIn;

        internal global::DevComponents.DotNetBar.PanelEx pnlWsFilter;

        internal global::DevComponents.DotNetBar.ButtonX btnWsCorrectError;

        internal global::DevComponents.DotNetBar.PanelEx pnlEmpFilter;

        internal global::System.Windows.Forms.Panel pnlEmpCorrectError;

        internal global::DevComponents.DotNetBar.PanelEx pnlexEmpCorrectError;

        internal global::DevComponents.DotNetBar.ButtonX btnEmpCorrectError;

        internal global::DevComponents.DotNetBar.LabelX lblEmpCorrectError;

        internal global::ValvoNia.UI.SpDateTimeInput dtiEmpDateOut;

        internal global::ValvoNia.UI.SpDateTimeInput dtiEmpDateIn;

        internal global::DevComponents.DotNetBar.LabelX lblEmpDateOut;

        internal global::DevComponents.DotNetBar.LabelX lblEmpDateIn;
        /// <summary>
        /// Five columns of 101, 285, 101 and 101 pixels plus a filler. At the 957-pixel width, the
        /// filler gets 957 − 588 = 369 pixels.
        /// </summary>
        private global::System.Windows.Forms.TableLayoutPanel tlpWsFilter;
        /// <summary>
        /// Searches table WORKSTAT, showing NAME_ and keyed by WORKSTAT_ID; Requete is null and
        /// ModeRequete is true.
        /// </summary>
        internal global::ElnoRa.Data.DBSearchTextBox dbstbWs;

        internal global::DevComponents.DotNetBar.LabelX lblWsFilter;

        internal global::DevComponents.DotNetBar.LabelX lblWsFilters;

        internal global::DevComponents.DotNetBar.Bar barWsFilters;

        internal global::DevComponents.DotNetBar.ItemContainer itemContainer1;

        /// <summary>
        /// Checked but invisible, so the bar first shows only the "Correct" item.
        /// </summary>
        internal global::DevComponents.DotNetBar.ButtonItem btnShowWsErrors;

        internal global::DevComponents.DotNetBar.ButtonItem btnShowWsGood;
        /// <summary>
        /// Same five-column layout as tlpWsFilter; its controls are added in another order but land
        /// in the same cells.
        /// </summary>
        private global::System.Windows.Forms.TableLayoutPanel tlpEmpFilter;
        internal global::DevComponents.DotNetBar.LabelX lblEmpFilter;

        /// <summary>
        /// Searches table EMPLOYEE, showing LAST_NAME and keyed by EMPL_ID.
        /// </summary>
        internal global::ElnoRa.Data.DBSearchTextBox dbstbEmp;

        internal global::DevComponents.DotNetBar.LabelX lblEmpFilters;

        internal global::DevComponents.DotNetBar.Bar barEmpFilters;

        internal global::DevComponents.DotNetBar.ItemContainer itemContainer2;

        /// <summary>
        /// Like btnShowWsErrors, it is checked but hidden.
        /// </summary>
        internal global::DevComponents.DotNetBar.ButtonItem btnShowEmpErrors;

        internal global::DevComponents.DotNetBar.ButtonItem btnShowEmpGood;

        /// <summary>
        /// The constructor.
        /// </summary>
        public FormFixAttendance()
        {
            // InitializeComponent configures inherited members such as tsButtonBar, pnlRecherche,
            // pnlPrincipal and the dock sites, so the FormStandard constructor must have created
            // them before this call.
            this.InitializeComponent();
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // disposing is false on the finalizer path, where managed objects such as the
            // container must not be touched.
            if (disposing)
            {
                // The container stays null if InitializeComponent threw before creating it, so the
                // check keeps a failed construction from throwing again on dispose.
                if (this.components != null)
                {
                    // The container owns only the components built with it: the two binding
                    // sources and the large icon list. Controls are disposed through the Controls
                    // tree by the base class.
                    this.components.Dispose();
                }
            }

            // base.Dispose must run after the container is disposed, and even when disposing is
            // false, so that the inherited form tears down the child controls and its own
            // resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout of every container is suspended and ISupportInitialize.BeginInit is called before
        /// any property is set, then resumed in the same order at the end. Without this pairing,
        /// the grids, binding sources and bars would react to half-set properties. Each tab is a
        /// 60/40 split: grid on the left, detail panel on the right, under a 40-pixel filter row.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = default(System.Windows.Forms.DataGridViewCellStyle);
            System.ComponentModel.ComponentResourceManager resources = default(System.ComponentModel.ComponentResourceManager);
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = default(System.Windows.Forms.DataGridViewCellStyle);
            this.components = new global::System.ComponentModel.Container();
            resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormFixAttendance));
            dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            this.stcMain = new global::DevComponents.DotNetBar.SuperTabControl();
            this.stcpWorkstation = new global::DevComponents.DotNetBar.SuperTabControlPanel();
            this.sptlpWorkstation = new global::ElnoRa.SpTableLayoutPanel();
            this.dgvWorkstation = new global::ElnoRa.SP_DataGridView();
            this.bsWsActivity = new global::System.Windows.Forms.BindingSource(this.components);
            this.pnlAttendanceWsDelail = new global::DevComponents.DotNetBar.PanelEx();
            this.pnlWsCorrectError = new global::System.Windows.Forms.Panel();
            this.pnlexWsCorrectError = new global::DevComponents.DotNetBar.PanelEx();
            this.btnWsCorrectError = new global::DevComponents.DotNetBar.ButtonX();
            this.lblWsCorrectError = new global::DevComponents.DotNetBar.LabelX();
            this.gpWsDetailInfo = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.dtiWsDateOut = new global::ValvoNia.UI.SpDateTimeInput();
            this.dtiWsDateIn = new global::ValvoNia.UI.SpDateTimeInput();
            this.lblWsDateOut = new global::DevComponents.DotNetBar.LabelX();
            this.lblWsDateIn = new global::DevComponents.DotNetBar.LabelX();
            this.wbWsInfo = new global::DevComponents.DotNetBar.Controls.WarningBox();
            this.lblWsDescription = new global::DevComponents.DotNetBar.LabelX();
            this.lblWsName = new global::DevComponents.DotNetBar.LabelX();
            this.tbWsName = new global::ElnoRa.SPTextBox();
            this.tbWsDescription = new global::ElnoRa.SPTextBox();
            this.pnlWsFilter = new global::DevComponents.DotNetBar.PanelEx();
            this.tlpWsFilter = new global::System.Windows.Forms.TableLayoutPanel();
            this.dbstbWs = new global::ElnoRa.Data.DBSearchTextBox();
            this.lblWsFilter = new global::DevComponents.DotNetBar.LabelX();
            this.lblWsFilters = new global::DevComponents.DotNetBar.LabelX();
            this.barWsFilters = new global::DevComponents.DotNetBar.Bar();
            this.itemContainer1 = new global::DevComponents.DotNetBar.ItemContainer();
            this.btnShowWsErrors = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnShowWsGood = new global::DevComponents.DotNetBar.ButtonItem();
            this.stiWorkstation = new global::DevComponents.DotNetBar.SuperTabItem();
            this.stcpEmployee = new global::DevComponents.DotNetBar.SuperTabControlPanel();
            this.sptlpEmploye = new global::ElnoRa.SpTableLayoutPanel();
            this.pnlEmpFilter = new global::DevComponents.DotNetBar.PanelEx();
            this.tlpEmpFilter = new global::System.Windows.Forms.TableLayoutPanel();
            this.lblEmpFilter = new global::DevComponents.DotNetBar.LabelX();
            this.dbstbEmp = new global::ElnoRa.Data.DBSearchTextBox();
            this.lblEmpFilters = new global::DevComponents.DotNetBar.LabelX();
            this.barEmpFilters = new global::DevComponents.DotNetBar.Bar();
            this.itemContainer2 = new global::DevComponents.DotNetBar.ItemContainer();
            this.btnShowEmpErrors = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnShowEmpGood = new global::DevComponents.DotNetBar.ButtonItem();
            this.dgvEmployee = new global::ElnoRa.SP_DataGridView();
            this.bsEmployeeActivity = new global::System.Windows.Forms.BindingSource(this.components);
            this.pnlAttendanceEmpDetail = new global::DevComponents.DotNetBar.PanelEx();
            this.pnlEmpCorrectError = new global::System.Windows.Forms.Panel();
            this.pnlexEmpCorrectError = new global::DevComponents.DotNetBar.PanelEx();
            this.btnEmpCorrectError = new global::DevComponents.DotNetBar.ButtonX();
            this.lblEmpCorrectError = new global::DevComponents.DotNetBar.LabelX();
            this.gpEmpDetailInfo = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.dtiEmpDateOut = new global::ValvoNia.UI.SpDateTimeInput();
            this.dtiEmpDateIn = new global::ValvoNia.UI.SpDateTimeInput();
            this.lblEmpDateOut = new global::DevComponents.DotNetBar.LabelX();
            this.lblEmpDateIn = new global::DevComponents.DotNetBar.LabelX();
            this.wbEmpInfo = new global::DevComponents.DotNetBar.Controls.WarningBox();
            this.lplEmpFirstName = new global::DevComponents.DotNetBar.LabelX();
            this.lblEmpName = new global::DevComponents.DotNetBar.LabelX();
            this.tbEmpName = new global::ElnoRa.SPTextBox();
            this.tbEmpFirstName = new global::ElnoRa.SPTextBox();
            this.stiEmployee = new global::DevComponents.DotNetBar.SuperTabItem();
            this.btnRefresh = new global::DevComponents.DotNetBar.ButtonItem();
            this.ilLargeIcons = new global::System.Windows.Forms.ImageList(this.components);
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.stcMain)).BeginInit();
            this.stcMain.SuspendLayout();
            this.stcpWorkstation.SuspendLayout();
            this.sptlpWorkstation.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvWorkstation)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsWsActivity)).BeginInit();
            this.pnlAttendanceWsDelail.SuspendLayout();
            this.pnlWsCorrectError.SuspendLayout();
            this.pnlexWsCorrectError.SuspendLayout();
            this.gpWsDetailInfo.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dtiWsDateOut)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dtiWsDateIn)).BeginInit();
            this.pnlWsFilter.SuspendLayout();
            this.tlpWsFilter.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.barWsFilters)).BeginInit();
            this.stcpEmployee.SuspendLayout();
            this.sptlpEmploye.SuspendLayout();
            this.pnlEmpFilter.SuspendLayout();
            this.tlpEmpFilter.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.barEmpFilters)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvEmployee)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsEmployeeActivity)).BeginInit();
            this.pnlAttendanceEmpDetail.SuspendLayout();
            this.pnlEmpCorrectError.SuspendLayout();
            this.pnlexEmpCorrectError.SuspendLayout();
            this.gpEmpDetailInfo.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dtiEmpDateOut)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dtiEmpDateIn)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new global::System.Drawing.Size(963, 41);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right) 
            | global::DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.stcMain);
            this.pnlPrincipal.Location = new global::System.Drawing.Point(0, 41);
            this.pnlPrincipal.Size = new global::System.Drawing.Size(963, 437);
            this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right) 
            | global::DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnRefresh});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new global::System.Drawing.Size(963, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new global::System.Drawing.Point(0, 478);
            this.dockSiteBottom.Size = new global::System.Drawing.Size(963, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new global::System.Drawing.Size(0, 478);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new global::System.Drawing.Point(963, 0);
            this.dockSiteRight.Size = new global::System.Drawing.Size(0, 478);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new global::System.Drawing.Size(0, 478);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new global::System.Drawing.Point(963, 0);
            this.toolBarDockSiteRight.Size = new global::System.Drawing.Size(0, 478);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new global::System.Drawing.Size(963, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new global::System.Drawing.Point(0, 478);
            this.toolBarDockSiteBottom.Size = new global::System.Drawing.Size(963, 0);
            // 
            // stcMain
            // 
            this.stcMain.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.stcMain.ControlBox.MenuBox.Name = "";
            this.stcMain.ControlBox.Name = "";
            this.stcMain.ControlBox.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.stcMain.ControlBox.MenuBox,
            this.stcMain.ControlBox.CloseBox});
            this.stcMain.Controls.Add(this.stcpEmployee);
            this.stcMain.Controls.Add(this.stcpWorkstation);
            this.stcMain.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.stcMain.Location = new global::System.Drawing.Point(0, 0);
            this.stcMain.Name = "stcMain";
            this.stcMain.ReorderTabsEnabled = true;
            this.stcMain.SelectedTabIndex = 1;
            this.stcMain.Size = new global::System.Drawing.Size(963, 437);
            this.stcMain.TabIndex = 0;
            this.stcMain.Tabs.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.stiWorkstation,
            this.stiEmployee});
            // 
            // stcpWorkstation
            // 
            this.stcpWorkstation.Controls.Add(this.sptlpWorkstation);
            this.stcpWorkstation.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.stcpWorkstation.Location = new global::System.Drawing.Point(0, 28);
            this.stcpWorkstation.Name = "stcpWorkstation";
            this.stcpWorkstation.Size = new global::System.Drawing.Size(963, 409);
            this.stcpWorkstation.TabIndex = 1;
            this.stcpWorkstation.TabItem = this.stiWorkstation;
            // 
            // sptlpWorkstation
            // 
            this.sptlpWorkstation.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.sptlpWorkstation.ColumnCount = 2;
            this.sptlpWorkstation.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 60F));
            this.sptlpWorkstation.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 40F));
            this.sptlpWorkstation.Controls.Add(this.dgvWorkstation, 0, 1);
            this.sptlpWorkstation.Controls.Add(this.pnlAttendanceWsDelail, 1, 1);
            this.sptlpWorkstation.Controls.Add(this.pnlWsFilter, 0, 0);
            this.sptlpWorkstation.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.sptlpWorkstation.Location = new global::System.Drawing.Point(0, 0);
            this.sptlpWorkstation.Name = "sptlpWorkstation";
            this.sptlpWorkstation.RowCount = 2;
            this.sptlpWorkstation.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 40F));
            this.sptlpWorkstation.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.sptlpWorkstation.Size = new global::System.Drawing.Size(963, 409);
            this.sptlpWorkstation.TabIndex = 1;
            // 
            // dgvWorkstation
            // 
            this.dgvWorkstation.AllowExpandButtons = true;
            this.dgvWorkstation.AllowUserToAddRows = false;
            this.dgvWorkstation.AllowUserToChangeEditGrid = false;
            this.dgvWorkstation.AllowUserToDeleteRows = false;
            this.dgvWorkstation.AllowUserToResizeColumns = true;
            this.dgvWorkstation.AllowUserToResizeRows = true;
            this.dgvWorkstation.AutoGenerateColumns = false;
            this.dgvWorkstation.BackgroundColor = global::System.Drawing.Color.White;
            this.dgvWorkstation.CanEditGrid = false;
            this.dgvWorkstation.CanShowToolBar = true;
            this.dgvWorkstation.ColumnHeaderVisible = true;
            this.dgvWorkstation.DataMember = "";
            this.dgvWorkstation.DataSource = this.bsWsActivity;
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgvWorkstation.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvWorkstation.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dgvWorkstation.EditGrid = false;
            this.dgvWorkstation.EnableButtonNewInBar = false;
            this.dgvWorkstation.EnableButtonSupprInBar = false;
            this.dgvWorkstation.EnableWaitAnim = false;
            this.dgvWorkstation.GridColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvWorkstation.Location = new global::System.Drawing.Point(4, 44);
            this.dgvWorkstation.Margin = new global::System.Windows.Forms.Padding(4);
            this.dgvWorkstation.MultiSelect = false;
            this.dgvWorkstation.Name = "dgvWorkstation";
            this.dgvWorkstation.RowHeadersVisible = true;
            this.dgvWorkstation.RowTemplateHeight = 24;
            this.dgvWorkstation.SaveConfig = true;
            this.dgvWorkstation.ShowColumnContextMenu = true;
            this.dgvWorkstation.ShowToolBar = true;
            this.dgvWorkstation.Size = new global::System.Drawing.Size(569, 361);
            this.dgvWorkstation.SortString = null;
            this.dgvWorkstation.SupportFiltering = true;
            this.dgvWorkstation.TabIndex = 0;
            this.dgvWorkstation.VirtualMode = false;
            // 
            // bsWsActivity
            // 
            this.bsWsActivity.DataSource = typeof(global::NormeLin.Plm.WsActivity.WsActivity_Table);
            // 
            // pnlAttendanceWsDelail
            // 
            this.pnlAttendanceWsDelail.AutoScroll = true;
            this.pnlAttendanceWsDelail.AutoScrollMargin = new global::System.Drawing.Size(0, 20);
            this.pnlAttendanceWsDelail.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlAttendanceWsDelail.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlAttendanceWsDelail.Controls.Add(this.pnlWsCorrectError);
            this.pnlAttendanceWsDelail.Controls.Add(this.gpWsDetailInfo);
            this.pnlAttendanceWsDelail.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlAttendanceWsDelail.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlAttendanceWsDelail.Location = new global::System.Drawing.Point(580, 43);
            this.pnlAttendanceWsDelail.Name = "pnlAttendanceWsDelail";
            this.pnlAttendanceWsDelail.Size = new global::System.Drawing.Size(380, 363);
            this.pnlAttendanceWsDelail.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlAttendanceWsDelail.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlAttendanceWsDelail.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlAttendanceWsDelail.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlAttendanceWsDelail.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlAttendanceWsDelail.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlAttendanceWsDelail.Style.GradientAngle = 90;
            this.pnlAttendanceWsDelail.TabIndex = 1;
            // 
            // pnlWsCorrectError
            // 
            this.pnlWsCorrectError.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right));
            this.pnlWsCorrectError.Controls.Add(this.pnlexWsCorrectError);
            this.pnlWsCorrectError.Location = new global::System.Drawing.Point(3, 261);
            this.pnlWsCorrectError.Name = "pnlWsCorrectError";
            this.pnlWsCorrectError.Size = new global::System.Drawing.Size(377, 61);
            this.pnlWsCorrectError.TabIndex = 1;
            this.pnlWsCorrectError.Visible = false;
            // 
            // pnlexWsCorrectError
            // 
            this.pnlexWsCorrectError.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlexWsCorrectError.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlexWsCorrectError.Controls.Add(this.btnWsCorrectError);
            this.pnlexWsCorrectError.Controls.Add(this.lblWsCorrectError);
            this.pnlexWsCorrectError.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlexWsCorrectError.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlexWsCorrectError.Location = new global::System.Drawing.Point(0, 0);
            this.pnlexWsCorrectError.Name = "pnlexWsCorrectError";
            this.pnlexWsCorrectError.Size = new global::System.Drawing.Size(377, 61);
            this.pnlexWsCorrectError.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlexWsCorrectError.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlexWsCorrectError.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlexWsCorrectError.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlexWsCorrectError.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlexWsCorrectError.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlexWsCorrectError.Style.GradientAngle = 90;
            this.pnlexWsCorrectError.TabIndex = 0;
            // 
            // btnWsCorrectError
            // 
            this.btnWsCorrectError.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            this.btnWsCorrectError.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.btnWsCorrectError.ColorTable = global::DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnWsCorrectError.Image = global::Jalvavel.Forms.Plm.Properties.Resources.CorrectError;
            this.btnWsCorrectError.Location = new global::System.Drawing.Point(314, 12);
            this.btnWsCorrectError.Name = "btnWsCorrectError";
            this.btnWsCorrectError.Size = new global::System.Drawing.Size(57, 39);
            this.btnWsCorrectError.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnWsCorrectError.TabIndex = 18;
            // 
            // lblWsCorrectError
            // 
            this.lblWsCorrectError.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblWsCorrectError.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblWsCorrectError.Location = new global::System.Drawing.Point(12, 19);
            this.lblWsCorrectError.Name = "lblWsCorrectError";
            this.lblWsCorrectError.Size = new global::System.Drawing.Size(289, 23);
            this.lblWsCorrectError.TabIndex = 1;
            this.lblWsCorrectError.Text = "";
            this.lblWsCorrectError.TextAlignment = global::System.Drawing.StringAlignment.Center;
            // 
            // gpWsDetailInfo
            // 
            this.gpWsDetailInfo.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.gpWsDetailInfo.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.gpWsDetailInfo.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.gpWsDetailInfo.Controls.Add(this.dtiWsDateOut);
            this.gpWsDetailInfo.Controls.Add(this.dtiWsDateIn);
            this.gpWsDetailInfo.Controls.Add(this.lblWsDateOut);
            this.gpWsDetailInfo.Controls.Add(this.lblWsDateIn);
            this.gpWsDetailInfo.Controls.Add(this.wbWsInfo);
            this.gpWsDetailInfo.Controls.Add(this.lblWsDescription);
            this.gpWsDetailInfo.Controls.Add(this.lblWsName);
            this.gpWsDetailInfo.Controls.Add(this.tbWsName);
            this.gpWsDetailInfo.Controls.Add(this.tbWsDescription);
            this.gpWsDetailInfo.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.gpWsDetailInfo.Location = new global::System.Drawing.Point(3, 3);
            this.gpWsDetailInfo.Margin = new global::System.Windows.Forms.Padding(0);
            this.gpWsDetailInfo.Name = "gpWsDetailInfo";
            this.gpWsDetailInfo.Padding = new global::System.Windows.Forms.Padding(3);
            this.gpWsDetailInfo.Size = new global::System.Drawing.Size(377, 250);
            // 
            // 
            // 
            this.gpWsDetailInfo.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpWsDetailInfo.Style.BackColorGradientAngle = 90;
            this.gpWsDetailInfo.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpWsDetailInfo.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWsDetailInfo.Style.BorderBottomWidth = 1;
            this.gpWsDetailInfo.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpWsDetailInfo.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWsDetailInfo.Style.BorderLeftWidth = 1;
            this.gpWsDetailInfo.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWsDetailInfo.Style.BorderRightWidth = 1;
            this.gpWsDetailInfo.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWsDetailInfo.Style.BorderTopWidth = 1;
            this.gpWsDetailInfo.Style.CornerDiameter = 4;
            this.gpWsDetailInfo.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpWsDetailInfo.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpWsDetailInfo.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpWsDetailInfo.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpWsDetailInfo.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpWsDetailInfo.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.gpWsDetailInfo.TabIndex = 0;
            this.gpWsDetailInfo.Text = "Information sur le stage de poste";
            // 
            // dtiWsDateOut
            // 
            // 
            // 
            // 
            this.dtiWsDateOut.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiWsDateOut.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.dtiWsDateOut.ButtonDropDown.Shortcut = global::DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiWsDateOut.ButtonDropDown.Visible = true;
            this.dtiWsDateOut.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtiWsDateOut.Format = global::DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiWsDateOut.IsPopupCalendarOpen = false;
            this.dtiWsDateOut.Location = new global::System.Drawing.Point(121, 96);
            // 
            // 
            // 
            this.dtiWsDateOut.MonthCalendar.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.dtiWsDateOut.MonthCalendar.CalendarDimensions = new global::System.Drawing.Size(1, 1);
            this.dtiWsDateOut.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiWsDateOut.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiWsDateOut.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiWsDateOut.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiWsDateOut.MonthCalendar.CommandsBackgroundStyle.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiWsDateOut.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiWsDateOut.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiWsDateOut.MonthCalendar.CommandsBackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtiWsDateOut.MonthCalendar.DisplayMonth = new global::System.DateTime(2018, 4, 1, 0, 0, 0, 0);
            this.dtiWsDateOut.MonthCalendar.FirstDayOfWeek = global::System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiWsDateOut.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiWsDateOut.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiWsDateOut.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiWsDateOut.MonthCalendar.NavigationBackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.dtiWsDateOut.MonthCalendar.TodayButtonVisible = true;
            this.dtiWsDateOut.Name = "dtiWsDateOut";
            this.dtiWsDateOut.Size = new global::System.Drawing.Size(221, 20);
            this.dtiWsDateOut.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.dtiWsDateOut.TabIndex = 16;
            // 
            // dtiWsDateIn
            // 
            // 
            // 
            // 
            this.dtiWsDateIn.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiWsDateIn.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.dtiWsDateIn.ButtonDropDown.Shortcut = global::DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiWsDateIn.ButtonDropDown.Visible = true;
            this.dtiWsDateIn.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtiWsDateIn.Format = global::DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiWsDateIn.IsPopupCalendarOpen = false;
            this.dtiWsDateIn.Location = new global::System.Drawing.Point(121, 67);
            // 
            // 
            // 
            this.dtiWsDateIn.MonthCalendar.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.dtiWsDateIn.MonthCalendar.CalendarDimensions = new global::System.Drawing.Size(1, 1);
            this.dtiWsDateIn.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiWsDateIn.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiWsDateIn.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiWsDateIn.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiWsDateIn.MonthCalendar.CommandsBackgroundStyle.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiWsDateIn.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiWsDateIn.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiWsDateIn.MonthCalendar.CommandsBackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtiWsDateIn.MonthCalendar.DisplayMonth = new global::System.DateTime(2018, 4, 1, 0, 0, 0, 0);
            this.dtiWsDateIn.MonthCalendar.FirstDayOfWeek = global::System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiWsDateIn.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiWsDateIn.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiWsDateIn.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiWsDateIn.MonthCalendar.NavigationBackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.dtiWsDateIn.MonthCalendar.TodayButtonVisible = true;
            this.dtiWsDateIn.Name = "dtiWsDateIn";
            this.dtiWsDateIn.Size = new global::System.Drawing.Size(221, 20);
            this.dtiWsDateIn.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.dtiWsDateIn.TabIndex = 15;
            // 
            // lblWsDateOut
            // 
            // 
            // 
            // 
            this.lblWsDateOut.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblWsDateOut.Location = new global::System.Drawing.Point(9, 96);
            this.lblWsDateOut.Name = "lblWsDateOut";
            this.lblWsDateOut.Size = new global::System.Drawing.Size(106, 23);
            this.lblWsDateOut.TabIndex = 14;
            this.lblWsDateOut.Text = "Date de déconnexion";
            this.lblWsDateOut.TextAlignment = global::System.Drawing.StringAlignment.Far;
            // 
            // lblWsDateIn
            // 
            // 
            // 
            // 
            this.lblWsDateIn.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblWsDateIn.Location = new global::System.Drawing.Point(9, 67);
            this.lblWsDateIn.Name = "lblWsDateIn";
            this.lblWsDateIn.Size = new global::System.Drawing.Size(106, 23);
            this.lblWsDateIn.TabIndex = 13;
            this.lblWsDateIn.Text = "Date de connexion";
            this.lblWsDateIn.TextAlignment = global::System.Drawing.StringAlignment.Far;
            // 
            // wbWsInfo
            // 
            this.wbWsInfo.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(219)))), ((int)(((byte)(249)))));
            this.wbWsInfo.CloseButtonTooltip = "";
            this.wbWsInfo.CloseButtonVisible = false;
            this.wbWsInfo.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.wbWsInfo.Location = new global::System.Drawing.Point(3, 156);
            this.wbWsInfo.Margin = new global::System.Windows.Forms.Padding(4);
            this.wbWsInfo.Name = "wbWsInfo";
            this.wbWsInfo.OptionsButtonVisible = false;
            this.wbWsInfo.Size = new global::System.Drawing.Size(365, 70);
            this.wbWsInfo.TabIndex = 12;
            // 
            // lblWsDescription
            // 
            // 
            // 
            // 
            this.lblWsDescription.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblWsDescription.Location = new global::System.Drawing.Point(9, 38);
            this.lblWsDescription.Name = "lblWsDescription";
            this.lblWsDescription.Size = new global::System.Drawing.Size(106, 23);
            this.lblWsDescription.TabIndex = 11;
            this.lblWsDescription.Text = "Description";
            this.lblWsDescription.TextAlignment = global::System.Drawing.StringAlignment.Far;
            // 
            // lblWsName
            // 
            // 
            // 
            // 
            this.lblWsName.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblWsName.Location = new global::System.Drawing.Point(9, 10);
            this.lblWsName.Name = "lblWsName";
            this.lblWsName.Size = new global::System.Drawing.Size(106, 23);
            this.lblWsName.TabIndex = 10;
            this.lblWsName.Text = "Poste :";
            this.lblWsName.TextAlignment = global::System.Drawing.StringAlignment.Far;
            // 
            // tbWsName
            // 
            // 
            // 
            // 
            this.tbWsName.Border.Class = "TextBoxBorder";
            this.tbWsName.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.tbWsName.Location = new global::System.Drawing.Point(121, 10);
            this.tbWsName.Name = "tbWsName";
            this.tbWsName.PreventEnterBeep = true;
            this.tbWsName.ReadOnly = true;
            this.tbWsName.Size = new global::System.Drawing.Size(221, 20);
            this.tbWsName.TabIndex = 8;
            // 
            // tbWsDescription
            // 
            // 
            // 
            // 
            this.tbWsDescription.Border.Class = "TextBoxBorder";
            this.tbWsDescription.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.tbWsDescription.Location = new global::System.Drawing.Point(121, 38);
            this.tbWsDescription.Name = "tbWsDescription";
            this.tbWsDescription.PreventEnterBeep = true;
            this.tbWsDescription.ReadOnly = true;
            this.tbWsDescription.Size = new global::System.Drawing.Size(221, 20);
            this.tbWsDescription.TabIndex = 9;
            // 
            // pnlWsFilter
            // 
            this.pnlWsFilter.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlWsFilter.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.sptlpWorkstation.SetColumnSpan(this.pnlWsFilter, 2);
            this.pnlWsFilter.Controls.Add(this.tlpWsFilter);
            this.pnlWsFilter.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlWsFilter.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlWsFilter.Location = new global::System.Drawing.Point(3, 3);
            this.pnlWsFilter.Name = "pnlWsFilter";
            this.pnlWsFilter.Size = new global::System.Drawing.Size(957, 34);
            this.pnlWsFilter.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlWsFilter.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlWsFilter.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlWsFilter.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlWsFilter.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlWsFilter.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlWsFilter.Style.GradientAngle = 90;
            this.pnlWsFilter.TabIndex = 2;
            // 
            // tlpWsFilter
            // 
            this.tlpWsFilter.ColumnCount = 5;
            this.tlpWsFilter.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 101F));
            this.tlpWsFilter.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 285F));
            this.tlpWsFilter.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 101F));
            this.tlpWsFilter.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 101F));
            this.tlpWsFilter.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));

            this.tlpWsFilter.Controls.Add(this.dbstbWs, 1, 0);
            this.tlpWsFilter.Controls.Add(this.lblWsFilter, 0, 0);
            this.tlpWsFilter.Controls.Add(this.lblWsFilters, 2, 0);
            this.tlpWsFilter.Controls.Add(this.barWsFilters, 3, 0);
            this.tlpWsFilter.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tlpWsFilter.Location = new global::System.Drawing.Point(0, 0);
            this.tlpWsFilter.Name = "tableLayoutPanel2";
            this.tlpWsFilter.RowCount = 1;
            this.tlpWsFilter.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpWsFilter.Size = new global::System.Drawing.Size(957, 34);
            this.tlpWsFilter.TabIndex = 15;
            // 
            // dbstbWs
            // 
            this.dbstbWs.AffichageIcone = true;
            this.dbstbWs.AllowDBNull = true;
            this.dbstbWs.AllowManualBackColor = false;
            this.dbstbWs.AutoCreation = false;
            this.dbstbWs.bConfirmeCreation = true;
            this.dbstbWs.Champ = "NAME_";
            this.dbstbWs.ChampCle = "WORKSTAT_ID";
            this.dbstbWs.ChampDefaultSort = null;
            this.dbstbWs.ForbiddenChar = null;
            this.dbstbWs.HasEmptyRow = false;
            this.dbstbWs.Location = new global::System.Drawing.Point(107, 6);
            this.dbstbWs.MandatoryField = false;
            this.dbstbWs.Margin = new global::System.Windows.Forms.Padding(6);
            this.dbstbWs.MaxLength = 32767;
            this.dbstbWs.ModeRequete = true;
            this.dbstbWs.Name = "dbstbWs";
            this.dbstbWs.ReadOnly = false;
            this.dbstbWs.Requete = null;
            this.dbstbWs.SelectionLength = 0;
            this.dbstbWs.SelectionStart = 0;
            this.dbstbWs.SelectProfileAuto = false;
            this.dbstbWs.Size = new global::System.Drawing.Size(249, 20);
            this.dbstbWs.TabIndex = 15;
            this.dbstbWs.Table = "WORKSTAT";
            this.dbstbWs.Titre = null;
            // 
            // lblWsFilter
            // 
            // 
            // 
            // 
            this.lblWsFilter.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblWsFilter.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.lblWsFilter.Location = new global::System.Drawing.Point(3, 3);
            this.lblWsFilter.Name = "lblWsFilter";
            this.lblWsFilter.Size = new global::System.Drawing.Size(95, 28);
            this.lblWsFilter.TabIndex = 14;
            this.lblWsFilter.Text = "Poste :";
            this.lblWsFilter.TextAlignment = global::System.Drawing.StringAlignment.Far;
            // 
            // lblWsFilters
            // 
            // 
            // 
            // 
            this.lblWsFilters.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblWsFilters.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.lblWsFilters.Location = new global::System.Drawing.Point(389, 3);
            this.lblWsFilters.Name = "lblWsFilters";
            this.lblWsFilters.Size = new global::System.Drawing.Size(95, 28);
            this.lblWsFilters.TabIndex = 13;
            this.lblWsFilters.Text = "En mode :";
            this.lblWsFilters.TextAlignment = global::System.Drawing.StringAlignment.Far;
            // 
            // barWsFilters
            // 
            this.barWsFilters.AntiAlias = true;
            this.barWsFilters.BackColor = global::System.Drawing.Color.Transparent;
            this.barWsFilters.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.barWsFilters.DockSide = global::DevComponents.DotNetBar.eDockSide.Document;
            this.barWsFilters.Font = new global::System.Drawing.Font("Segoe UI", 9F);
            this.barWsFilters.IsMaximized = false;
            this.barWsFilters.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            this.barWsFilters.Location = new global::System.Drawing.Point(490, 3);
            this.barWsFilters.Name = "barWsFilters";
            this.barWsFilters.PaddingBottom = 0;
            this.barWsFilters.PaddingTop = 0;
            this.barWsFilters.Size = new global::System.Drawing.Size(95, 31);
            this.barWsFilters.Stretch = true;
            this.barWsFilters.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.barWsFilters.TabIndex = 12;
            this.barWsFilters.TabStop = false;
            // 
            // itemContainer1
            // 
            // 
            // 
            // 
            this.itemContainer1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.BeginGroup = true;
            this.itemContainer1.MinimumSize = new global::System.Drawing.Size(0, 30);
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnShowWsErrors,
            this.btnShowWsGood});
            // 
            // 
            // 
            this.itemContainer1.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.itemContainer1.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.VerticalItemAlignment = global::DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnShowWsErrors
            // 
            this.btnShowWsErrors.Checked = true;
            this.btnShowWsErrors.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnShowWsErrors.Icon")));
            this.btnShowWsErrors.Name = "btnShowWsErrors";
            this.btnShowWsErrors.Text = "En erreur";
            this.btnShowWsErrors.Visible = false;
            // 
            // btnShowWsGood
            // 
            this.btnShowWsGood.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnShowWsGood.Icon")));
            this.btnShowWsGood.Name = "btnShowWsGood";
            this.btnShowWsGood.Text = "Correct";
            // 
            // stiWorkstation
            // 
            this.stiWorkstation.AttachedControl = this.stcpWorkstation;
            this.stiWorkstation.GlobalItem = false;
            this.stiWorkstation.Name = "stiWorkstation";
            this.stiWorkstation.Text = "Poste";
            // 
            // stcpEmployee
            // 
            this.stcpEmployee.Controls.Add(this.sptlpEmploye);
            this.stcpEmployee.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.stcpEmployee.Location = new global::System.Drawing.Point(0, 28);
            this.stcpEmployee.Name = "stcpEmployee";
            this.stcpEmployee.Size = new global::System.Drawing.Size(963, 409);
            this.stcpEmployee.TabIndex = 0;
            this.stcpEmployee.TabItem = this.stiEmployee;
            // 
            // sptlpEmploye
            // 
            this.sptlpEmploye.ColumnCount = 2;
            this.sptlpEmploye.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 60F));
            this.sptlpEmploye.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 40F));
            this.sptlpEmploye.Controls.Add(this.pnlEmpFilter, 0, 0);
            this.sptlpEmploye.Controls.Add(this.dgvEmployee, 0, 1);
            this.sptlpEmploye.Controls.Add(this.pnlAttendanceEmpDetail, 1, 1);
            this.sptlpEmploye.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.sptlpEmploye.Location = new global::System.Drawing.Point(0, 0);
            this.sptlpEmploye.Name = "sptlpEmploye";
            this.sptlpEmploye.RowCount = 2;
            this.sptlpEmploye.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 40F));
            this.sptlpEmploye.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.sptlpEmploye.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20F));
            this.sptlpEmploye.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20F));
            this.sptlpEmploye.Size = new global::System.Drawing.Size(963, 409);
            this.sptlpEmploye.TabIndex = 0;
            // 
            // pnlEmpFilter
            // 
            this.pnlEmpFilter.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlEmpFilter.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.sptlpEmploye.SetColumnSpan(this.pnlEmpFilter, 2);
            this.pnlEmpFilter.Controls.Add(this.tlpEmpFilter);
            this.pnlEmpFilter.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlEmpFilter.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlEmpFilter.Location = new global::System.Drawing.Point(3, 3);
            this.pnlEmpFilter.Name = "pnlEmpFilter";
            this.pnlEmpFilter.Size = new global::System.Drawing.Size(957, 34);
            this.pnlEmpFilter.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlEmpFilter.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlEmpFilter.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlEmpFilter.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlEmpFilter.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlEmpFilter.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlEmpFilter.Style.GradientAngle = 90;
            this.pnlEmpFilter.TabIndex = 3;
            // 
            // tlpEmpFilter
            // 
            this.tlpEmpFilter.ColumnCount = 5;
            this.tlpEmpFilter.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 101F));
            this.tlpEmpFilter.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 285F));
            this.tlpEmpFilter.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 101F));
            this.tlpEmpFilter.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 101F));
            this.tlpEmpFilter.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));

            this.tlpEmpFilter.Controls.Add(this.lblEmpFilter, 0, 0);
            this.tlpEmpFilter.Controls.Add(this.dbstbEmp, 1, 0);
            this.tlpEmpFilter.Controls.Add(this.lblEmpFilters, 2, 0);
            this.tlpEmpFilter.Controls.Add(this.barEmpFilters, 3, 0);
            this.tlpEmpFilter.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tlpEmpFilter.Location = new global::System.Drawing.Point(0, 0);
            this.tlpEmpFilter.Name = "tableLayoutPanel3";
            this.tlpEmpFilter.RowCount = 1;
            this.tlpEmpFilter.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpEmpFilter.Size = new global::System.Drawing.Size(957, 34);
            this.tlpEmpFilter.TabIndex = 22;
            // 
            // lblEmpFilter
            // 
            // 
            // 
            // 
            this.lblEmpFilter.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblEmpFilter.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.lblEmpFilter.Location = new global::System.Drawing.Point(3, 3);
            this.lblEmpFilter.Name = "lblEmpFilter";
            this.lblEmpFilter.Size = new global::System.Drawing.Size(95, 28);
            this.lblEmpFilter.TabIndex = 15;
            this.lblEmpFilter.Text = "Employé :";
            this.lblEmpFilter.TextAlignment = global::System.Drawing.StringAlignment.Far;
            // 
            // dbstbEmp
            // 
            this.dbstbEmp.AffichageIcone = true;
            this.dbstbEmp.AllowDBNull = true;
            this.dbstbEmp.AllowManualBackColor = false;
            this.dbstbEmp.AutoCreation = false;
            this.dbstbEmp.bConfirmeCreation = true;
            this.dbstbEmp.Champ = "LAST_NAME";
            this.dbstbEmp.ChampCle = "EMPL_ID";
            this.dbstbEmp.ChampDefaultSort = null;
            this.dbstbEmp.ForbiddenChar = null;
            this.dbstbEmp.HasEmptyRow = false;
            this.dbstbEmp.Location = new global::System.Drawing.Point(107, 6);
            this.dbstbEmp.MandatoryField = false;
            this.dbstbEmp.Margin = new global::System.Windows.Forms.Padding(6);
            this.dbstbEmp.MaxLength = 32767;
            this.dbstbEmp.ModeRequete = true;
            this.dbstbEmp.Name = "dbstbEmp";
            this.dbstbEmp.ReadOnly = false;
            this.dbstbEmp.Requete = null;
            this.dbstbEmp.SelectionLength = 0;
            this.dbstbEmp.SelectionStart = 0;
            this.dbstbEmp.SelectProfileAuto = false;
            this.dbstbEmp.Size = new global::System.Drawing.Size(249, 20);
            this.dbstbEmp.TabIndex = 14;
            this.dbstbEmp.Table = "EMPLOYEE";
            this.dbstbEmp.Titre = null;
            // 
            // lblEmpFilters
            // 
            // 
            // 
            // 
            this.lblEmpFilters.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblEmpFilters.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.lblEmpFilters.Location = new global::System.Drawing.Point(389, 3);
            this.lblEmpFilters.Name = "lblEmpFilters";
            this.lblEmpFilters.Size = new global::System.Drawing.Size(95, 28);
            this.lblEmpFilters.TabIndex = 13;
            this.lblEmpFilters.Text = "En mode :";
            this.lblEmpFilters.TextAlignment = global::System.Drawing.StringAlignment.Far;
            // 
            // barEmpFilters
            // 
            this.barEmpFilters.AntiAlias = true;
            this.barEmpFilters.BackColor = global::System.Drawing.Color.Transparent;
            this.barEmpFilters.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.barEmpFilters.DockSide = global::DevComponents.DotNetBar.eDockSide.Document;
            this.barEmpFilters.Font = new global::System.Drawing.Font("Segoe UI", 9F);
            this.barEmpFilters.IsMaximized = false;
            this.barEmpFilters.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2});
            this.barEmpFilters.Location = new global::System.Drawing.Point(490, 3);
            this.barEmpFilters.Name = "barEmpFilters";
            this.barEmpFilters.PaddingBottom = 0;
            this.barEmpFilters.PaddingTop = 0;
            this.barEmpFilters.Size = new global::System.Drawing.Size(95, 28);
            this.barEmpFilters.Stretch = true;
            this.barEmpFilters.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.barEmpFilters.TabIndex = 12;
            this.barEmpFilters.TabStop = false;
            // 
            // itemContainer2
            // 
            // 
            // 
            // 
            this.itemContainer2.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.BeginGroup = true;
            this.itemContainer2.MinimumSize = new global::System.Drawing.Size(0, 30);
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnShowEmpErrors,
            this.btnShowEmpGood});
            // 
            // 
            // 
            this.itemContainer2.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.itemContainer2.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.VerticalItemAlignment = global::DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnShowEmpErrors
            // 
            this.btnShowEmpErrors.Checked = true;
            this.btnShowEmpErrors.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnShowEmpErrors.Icon")));
            this.btnShowEmpErrors.Name = "btnShowEmpErrors";
            this.btnShowEmpErrors.Text = "En erreur";
            this.btnShowEmpErrors.Visible = false;
            // 
            // btnShowEmpGood
            // 
            this.btnShowEmpGood.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnShowEmpGood.Icon")));
            this.btnShowEmpGood.Name = "btnShowEmpGood";
            this.btnShowEmpGood.Text = "Correct";
            // 
            // dgvEmployee
            // 
            this.dgvEmployee.AllowExpandButtons = true;
            this.dgvEmployee.AllowUserToAddRows = false;
            this.dgvEmployee.AllowUserToChangeEditGrid = false;
            this.dgvEmployee.AllowUserToDeleteRows = false;
            this.dgvEmployee.AllowUserToResizeColumns = true;
            this.dgvEmployee.AllowUserToResizeRows = true;
            this.dgvEmployee.AutoGenerateColumns = false;
            this.dgvEmployee.BackgroundColor = global::System.Drawing.Color.White;
            this.dgvEmployee.CanEditGrid = false;
            this.dgvEmployee.CanShowToolBar = true;
            this.dgvEmployee.ColumnHeaderVisible = true;
            this.dgvEmployee.DataMember = "";
            this.dgvEmployee.DataSource = this.bsEmployeeActivity;
            dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEmployee.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEmployee.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dgvEmployee.EditGrid = false;
            this.dgvEmployee.EnableButtonNewInBar = false;
            this.dgvEmployee.EnableButtonSupprInBar = false;
            this.dgvEmployee.EnableWaitAnim = false;
            this.dgvEmployee.GridColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvEmployee.Location = new global::System.Drawing.Point(4, 44);
            this.dgvEmployee.Margin = new global::System.Windows.Forms.Padding(4);
            this.dgvEmployee.MultiSelect = false;
            this.dgvEmployee.Name = "dgvEmployee";
            this.dgvEmployee.RowHeadersVisible = true;
            this.dgvEmployee.RowTemplateHeight = 24;
            this.dgvEmployee.SaveConfig = true;
            this.dgvEmployee.ShowColumnContextMenu = true;
            this.dgvEmployee.ShowToolBar = true;
            this.dgvEmployee.Size = new global::System.Drawing.Size(569, 361);
            this.dgvEmployee.SortString = null;
            this.dgvEmployee.SupportFiltering = true;
            this.dgvEmployee.TabIndex = 0;
            this.dgvEmployee.VirtualMode = false;
            // 
            // bsEmployeeActivity
            // 
            this.bsEmployeeActivity.DataSource = typeof(global::NormeLin.Plm.EmployeeActivity.EmployeeActivity_Table);
            // 
            // pnlAttendanceEmpDetail
            // 
            this.pnlAttendanceEmpDetail.AutoScrollMargin = new global::System.Drawing.Size(0, 20);
            this.pnlAttendanceEmpDetail.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlAttendanceEmpDetail.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlAttendanceEmpDetail.Controls.Add(this.pnlEmpCorrectError);
            this.pnlAttendanceEmpDetail.Controls.Add(this.gpEmpDetailInfo);
            this.pnlAttendanceEmpDetail.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlAttendanceEmpDetail.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlAttendanceEmpDetail.Location = new global::System.Drawing.Point(580, 43);
            this.pnlAttendanceEmpDetail.Name = "pnlAttendanceEmpDetail";
            this.pnlAttendanceEmpDetail.Size = new global::System.Drawing.Size(380, 363);
            this.pnlAttendanceEmpDetail.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlAttendanceEmpDetail.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlAttendanceEmpDetail.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlAttendanceEmpDetail.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlAttendanceEmpDetail.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlAttendanceEmpDetail.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlAttendanceEmpDetail.Style.GradientAngle = 90;
            this.pnlAttendanceEmpDetail.TabIndex = 1;
            // 
            // pnlEmpCorrectError
            // 
            this.pnlEmpCorrectError.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right));
            this.pnlEmpCorrectError.Controls.Add(this.pnlexEmpCorrectError);
            this.pnlEmpCorrectError.Location = new global::System.Drawing.Point(3, 261);
            this.pnlEmpCorrectError.Name = "pnlEmpCorrectError";
            this.pnlEmpCorrectError.Size = new global::System.Drawing.Size(377, 61);
            this.pnlEmpCorrectError.TabIndex = 2;
            this.pnlEmpCorrectError.Visible = false;
            // 
            // pnlexEmpCorrectError
            // 
            this.pnlexEmpCorrectError.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlexEmpCorrectError.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlexEmpCorrectError.Controls.Add(this.btnEmpCorrectError);
            this.pnlexEmpCorrectError.Controls.Add(this.lblEmpCorrectError);
            this.pnlexEmpCorrectError.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlexEmpCorrectError.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlexEmpCorrectError.Location = new global::System.Drawing.Point(0, 0);
            this.pnlexEmpCorrectError.Name = "pnlexEmpCorrectError";
            this.pnlexEmpCorrectError.Size = new global::System.Drawing.Size(377, 61);
            this.pnlexEmpCorrectError.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlexEmpCorrectError.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlexEmpCorrectError.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlexEmpCorrectError.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlexEmpCorrectError.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlexEmpCorrectError.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlexEmpCorrectError.Style.GradientAngle = 90;
            this.pnlexEmpCorrectError.TabIndex = 0;
            // 
            // btnEmpCorrectError
            // 
            this.btnEmpCorrectError.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEmpCorrectError.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.btnEmpCorrectError.ColorTable = global::DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnEmpCorrectError.Image = global::Jalvavel.Forms.Plm.Properties.Resources.CorrectError;
            this.btnEmpCorrectError.Location = new global::System.Drawing.Point(314, 12);
            this.btnEmpCorrectError.Name = "btnEmpCorrectError";
            this.btnEmpCorrectError.Size = new global::System.Drawing.Size(57, 39);
            this.btnEmpCorrectError.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnEmpCorrectError.TabIndex = 18;
            // 
            // lblEmpCorrectError
            // 
            this.lblEmpCorrectError.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblEmpCorrectError.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblEmpCorrectError.Location = new global::System.Drawing.Point(12, 19);
            this.lblEmpCorrectError.Name = "lblEmpCorrectError";
            this.lblEmpCorrectError.Size = new global::System.Drawing.Size(289, 23);
            this.lblEmpCorrectError.TabIndex = 1;
            this.lblEmpCorrectError.Text = "";
            this.lblEmpCorrectError.TextAlignment = global::System.Drawing.StringAlignment.Center;
            // 
            // gpEmpDetailInfo
            // 
            this.gpEmpDetailInfo.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.gpEmpDetailInfo.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.gpEmpDetailInfo.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.gpEmpDetailInfo.Controls.Add(this.dtiEmpDateOut);
            this.gpEmpDetailInfo.Controls.Add(this.dtiEmpDateIn);
            this.gpEmpDetailInfo.Controls.Add(this.lblEmpDateOut);
            this.gpEmpDetailInfo.Controls.Add(this.lblEmpDateIn);
            this.gpEmpDetailInfo.Controls.Add(this.wbEmpInfo);
            this.gpEmpDetailInfo.Controls.Add(this.lplEmpFirstName);
            this.gpEmpDetailInfo.Controls.Add(this.lblEmpName);
            this.gpEmpDetailInfo.Controls.Add(this.tbEmpName);
            this.gpEmpDetailInfo.Controls.Add(this.tbEmpFirstName);
            this.gpEmpDetailInfo.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.gpEmpDetailInfo.Location = new global::System.Drawing.Point(3, 3);
            this.gpEmpDetailInfo.Name = "gpEmpDetailInfo";
            this.gpEmpDetailInfo.Padding = new global::System.Windows.Forms.Padding(3);
            this.gpEmpDetailInfo.Size = new global::System.Drawing.Size(377, 250);
            // 
            // 
            // 
            this.gpEmpDetailInfo.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpEmpDetailInfo.Style.BackColorGradientAngle = 90;
            this.gpEmpDetailInfo.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpEmpDetailInfo.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEmpDetailInfo.Style.BorderBottomWidth = 1;
            this.gpEmpDetailInfo.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpEmpDetailInfo.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEmpDetailInfo.Style.BorderLeftWidth = 1;
            this.gpEmpDetailInfo.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEmpDetailInfo.Style.BorderRightWidth = 1;
            this.gpEmpDetailInfo.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEmpDetailInfo.Style.BorderTopWidth = 1;
            this.gpEmpDetailInfo.Style.CornerDiameter = 4;
            this.gpEmpDetailInfo.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpEmpDetailInfo.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpEmpDetailInfo.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpEmpDetailInfo.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpEmpDetailInfo.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpEmpDetailInfo.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.gpEmpDetailInfo.TabIndex = 0;
            this.gpEmpDetailInfo.Text = "";
            // 
            // dtiEmpDateOut
            // 
            // 
            // 
            // 
            this.dtiEmpDateOut.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiEmpDateOut.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEmpDateOut.ButtonDropDown.Shortcut = global::DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiEmpDateOut.ButtonDropDown.Visible = true;
            this.dtiEmpDateOut.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtiEmpDateOut.Format = global::DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiEmpDateOut.IsPopupCalendarOpen = false;
            this.dtiEmpDateOut.Location = new global::System.Drawing.Point(122, 97);
            // 
            // 
            // 
            this.dtiEmpDateOut.MonthCalendar.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEmpDateOut.MonthCalendar.CalendarDimensions = new global::System.Drawing.Size(1, 1);
            this.dtiEmpDateOut.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiEmpDateOut.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiEmpDateOut.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiEmpDateOut.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiEmpDateOut.MonthCalendar.CommandsBackgroundStyle.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiEmpDateOut.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiEmpDateOut.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiEmpDateOut.MonthCalendar.CommandsBackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtiEmpDateOut.MonthCalendar.DisplayMonth = new global::System.DateTime(2018, 4, 1, 0, 0, 0, 0);
            this.dtiEmpDateOut.MonthCalendar.FirstDayOfWeek = global::System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiEmpDateOut.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiEmpDateOut.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiEmpDateOut.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiEmpDateOut.MonthCalendar.NavigationBackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEmpDateOut.MonthCalendar.TodayButtonVisible = true;
            this.dtiEmpDateOut.Name = "dtiEmpDateOut";
            this.dtiEmpDateOut.Size = new global::System.Drawing.Size(221, 20);
            this.dtiEmpDateOut.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.dtiEmpDateOut.TabIndex = 20;
            // 
            // dtiEmpDateIn
            // 
            // 
            // 
            // 
            this.dtiEmpDateIn.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiEmpDateIn.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEmpDateIn.ButtonDropDown.Shortcut = global::DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiEmpDateIn.ButtonDropDown.Visible = true;
            this.dtiEmpDateIn.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtiEmpDateIn.Format = global::DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiEmpDateIn.IsPopupCalendarOpen = false;
            this.dtiEmpDateIn.Location = new global::System.Drawing.Point(122, 68);
            // 
            // 
            // 
            this.dtiEmpDateIn.MonthCalendar.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEmpDateIn.MonthCalendar.CalendarDimensions = new global::System.Drawing.Size(1, 1);
            this.dtiEmpDateIn.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiEmpDateIn.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiEmpDateIn.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiEmpDateIn.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiEmpDateIn.MonthCalendar.CommandsBackgroundStyle.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiEmpDateIn.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiEmpDateIn.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiEmpDateIn.MonthCalendar.CommandsBackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtiEmpDateIn.MonthCalendar.DisplayMonth = new global::System.DateTime(2018, 4, 1, 0, 0, 0, 0);
            this.dtiEmpDateIn.MonthCalendar.FirstDayOfWeek = global::System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiEmpDateIn.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiEmpDateIn.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiEmpDateIn.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiEmpDateIn.MonthCalendar.NavigationBackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEmpDateIn.MonthCalendar.TodayButtonVisible = true;
            this.dtiEmpDateIn.Name = "dtiEmpDateIn";
            this.dtiEmpDateIn.Size = new global::System.Drawing.Size(221, 20);
            this.dtiEmpDateIn.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.dtiEmpDateIn.TabIndex = 19;
            // 
            // lblEmpDateOut
            // 
            // 
            // 
            // 
            this.lblEmpDateOut.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblEmpDateOut.Location = new global::System.Drawing.Point(10, 97);
            this.lblEmpDateOut.Name = "lblEmpDateOut";
            this.lblEmpDateOut.Size = new global::System.Drawing.Size(106, 23);
            this.lblEmpDateOut.TabIndex = 18;
            this.lblEmpDateOut.Text = "Date de déconnexion";
            this.lblEmpDateOut.TextAlignment = global::System.Drawing.StringAlignment.Far;
            // 
            // lblEmpDateIn
            // 
            // 
            // 
            // 
            this.lblEmpDateIn.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblEmpDateIn.Location = new global::System.Drawing.Point(10, 68);
            this.lblEmpDateIn.Name = "lblEmpDateIn";
            this.lblEmpDateIn.Size = new global::System.Drawing.Size(106, 23);
            this.lblEmpDateIn.TabIndex = 17;
            this.lblEmpDateIn.Text = "Date de connexion";
            this.lblEmpDateIn.TextAlignment = global::System.Drawing.StringAlignment.Far;
            // 
            // wbEmpInfo
            // 
            this.wbEmpInfo.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(219)))), ((int)(((byte)(249)))));
            this.wbEmpInfo.CloseButtonTooltip = "";
            this.wbEmpInfo.CloseButtonVisible = false;
            this.wbEmpInfo.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.wbEmpInfo.Location = new global::System.Drawing.Point(3, 156);
            this.wbEmpInfo.Margin = new global::System.Windows.Forms.Padding(4);
            this.wbEmpInfo.Name = "wbEmpInfo";
            this.wbEmpInfo.OptionsButtonVisible = false;
            this.wbEmpInfo.Size = new global::System.Drawing.Size(365, 70);
            this.wbEmpInfo.TabIndex = 16;
            // 
            // lplEmpFirstName
            // 
            // 
            // 
            // 
            this.lplEmpFirstName.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lplEmpFirstName.Location = new global::System.Drawing.Point(9, 38);
            this.lplEmpFirstName.Name = "lplEmpFirstName";
            this.lplEmpFirstName.Size = new global::System.Drawing.Size(107, 23);
            this.lplEmpFirstName.TabIndex = 15;
            this.lplEmpFirstName.Text = "Prénom";
            this.lplEmpFirstName.TextAlignment = global::System.Drawing.StringAlignment.Far;
            // 
            // lblEmpName
            // 
            // 
            // 
            // 
            this.lblEmpName.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblEmpName.Location = new global::System.Drawing.Point(9, 10);
            this.lblEmpName.Name = "lblEmpName";
            this.lblEmpName.Size = new global::System.Drawing.Size(107, 23);
            this.lblEmpName.TabIndex = 14;
            this.lblEmpName.Text = "Nom";
            this.lblEmpName.TextAlignment = global::System.Drawing.StringAlignment.Far;
            // 
            // tbEmpName
            // 
            // 
            // 
            // 
            this.tbEmpName.Border.Class = "TextBoxBorder";
            this.tbEmpName.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.tbEmpName.Location = new global::System.Drawing.Point(122, 10);
            this.tbEmpName.Name = "tbEmpName";
            this.tbEmpName.PreventEnterBeep = true;
            this.tbEmpName.ReadOnly = true;
            this.tbEmpName.Size = new global::System.Drawing.Size(221, 20);
            this.tbEmpName.TabIndex = 12;
            // 
            // tbEmpFirstName
            // 
            // 
            // 
            // 
            this.tbEmpFirstName.Border.Class = "TextBoxBorder";
            this.tbEmpFirstName.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.tbEmpFirstName.Location = new global::System.Drawing.Point(122, 38);
            this.tbEmpFirstName.Name = "tbEmpFirstName";
            this.tbEmpFirstName.PreventEnterBeep = true;
            this.tbEmpFirstName.ReadOnly = true;
            this.tbEmpFirstName.Size = new global::System.Drawing.Size(221, 20);
            this.tbEmpFirstName.TabIndex = 13;
            // 
            // stiEmployee
            // 
            this.stiEmployee.AttachedControl = this.stcpEmployee;
            this.stiEmployee.GlobalItem = false;
            this.stiEmployee.Name = "stiEmployee";
            this.stiEmployee.Text = "Employés";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Category = "Command";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((global::System.Drawing.Icon)(resources.GetObject("ipControlBox.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(global::DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Actualiser (F5)";
            this.btnRefresh.Tooltip = "Actualiser (F5)";
            // 
            // ilLargeIcons
            // 
            this.ilLargeIcons.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilLargeIcons.ImageStream")));
            this.ilLargeIcons.TransparentColor = global::System.Drawing.Color.Transparent;
            this.ilLargeIcons.Images.SetKeyName(0, "Fen_General_24x24 (couleur).png");
            this.ilLargeIcons.Images.SetKeyName(1, "Fen_Details_4_24x24 (couleur).png");
            this.ilLargeIcons.Images.SetKeyName(2, "Fen_Detil_5_24x24 (couleur).png");
            // 
            // FormFixAttendance
            // 
            this.HelpId = 218;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormFixAttendance";
            this.PnlRechercheVisible = global::ValvoNia.Base.Enums.PnlRechercheStatus.AutoHide;
            this.Size = new global::System.Drawing.Size(963, 478);
            this.Titre = "Forcer l\'historique";
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.stcMain)).EndInit();
            this.stcMain.ResumeLayout(false);
            this.stcpWorkstation.ResumeLayout(false);
            this.sptlpWorkstation.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvWorkstation)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsWsActivity)).EndInit();
            this.pnlAttendanceWsDelail.ResumeLayout(false);
            this.pnlWsCorrectError.ResumeLayout(false);
            this.pnlexWsCorrectError.ResumeLayout(false);
            this.gpWsDetailInfo.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.dtiWsDateOut)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dtiWsDateIn)).EndInit();
            this.pnlWsFilter.ResumeLayout(false);
            this.tlpWsFilter.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.barWsFilters)).EndInit();
            this.stcpEmployee.ResumeLayout(false);
            this.sptlpEmploye.ResumeLayout(false);
            this.pnlEmpFilter.ResumeLayout(false);
            this.tlpEmpFilter.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.barEmpFilters)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvEmployee)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsEmployeeActivity)).EndInit();
            this.pnlAttendanceEmpDetail.ResumeLayout(false);
            this.pnlEmpCorrectError.ResumeLayout(false);
            this.pnlexEmpCorrectError.ResumeLayout(false);
            this.gpEmpDetailInfo.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.dtiEmpDateOut)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dtiEmpDateIn)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
#pragma warning restore 1591
