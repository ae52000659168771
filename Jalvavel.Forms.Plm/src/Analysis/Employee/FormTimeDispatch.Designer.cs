namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormTimeDispatch : Jalvavel.Forms.Data.FormStandard
    {
        private System.ComponentModel.IContainer components = null;

        #region Composants créés par le Concepteur d'interfaces
        internal ElnoRa.SpDockingExtender spDockingExtender1;
        internal ElnoRa.Data.Alridex.Plan.PeriodSelector periodSelector;
        internal DevComponents.DotNetBar.PanelEx pnlMain;
        internal ElnoRa.Data.Alridex.PeriodToolBar periodToolBar1;
        internal DevComponents.DotNetBar.PanelEx pnlFill;
        internal ElnoRa.SpTableLayoutPanel tableLayoutPanel1;
        internal DevComponents.DotNetBar.PanelEx pnlSunday;
        internal ElnoRa.SP_DataGridView dgvSunday;
        internal DevComponents.DotNetBar.PanelEx pnlSaturday;
        internal ElnoRa.SP_DataGridView dgvSaturday;
        internal DevComponents.DotNetBar.PanelEx pnlFriday;
        internal ElnoRa.SP_DataGridView dgvFriday;
        internal DevComponents.DotNetBar.PanelEx pnlThursday;
        internal ElnoRa.SP_DataGridView dgvThursday;
        internal DevComponents.DotNetBar.PanelEx pnlWednesday;
        internal ElnoRa.SP_DataGridView dgvWednesday;
        internal DevComponents.DotNetBar.PanelEx pnlTuesday;
        internal ElnoRa.SP_DataGridView dgvTuesday;
        internal DevComponents.DotNetBar.PanelEx pnlMonday;
        internal ElnoRa.SP_DataGridView dgvMonday;
        internal DevComponents.DotNetBar.ButtonItem btnRefresh;
        internal DevComponents.DotNetBar.PanelEx pnlSunTopInfos;
        internal DevComponents.DotNetBar.PanelEx pnlSatTopInfos;
        internal DevComponents.DotNetBar.PanelEx pnlFriTopInfos;
        internal DevComponents.DotNetBar.PanelEx pnlThuTopInfos;
        internal DevComponents.DotNetBar.PanelEx pnlWedTopInfos;
        internal DevComponents.DotNetBar.PanelEx pnlTueTopInfos;
        internal DevComponents.DotNetBar.PanelEx pnlMonTopInfos;
        internal DevComponents.DotNetBar.ButtonItem btnWorkWeek;
        internal DevComponents.DotNetBar.ButtonItem btnWeek;
        internal DevComponents.DotNetBar.LabelX lblMonDayNum;
        internal DevComponents.DotNetBar.LabelX lblSunDayNum;
        internal DevComponents.DotNetBar.LabelX lblSatDayNum;
        internal DevComponents.DotNetBar.LabelX lblFriDayNum;
        internal DevComponents.DotNetBar.LabelX lblThuDayNum;
        internal DevComponents.DotNetBar.LabelX lblWedDayNum;
        internal DevComponents.DotNetBar.LabelX lblTueDayNum;
        private DevComponents.DotNetBar.PanelEx pnlWeekInfos;
        internal DevComponents.DotNetBar.LabelX lblWeekTimeToDispatch;
        internal DevComponents.DotNetBar.LabelX lblSunAttendance;
        internal DevComponents.DotNetBar.LabelX lblSatAttendance;
        internal DevComponents.DotNetBar.LabelX lblFriAttendance;
        internal DevComponents.DotNetBar.LabelX lblThuAttendance;
        internal DevComponents.DotNetBar.LabelX lblWedAttendance;
        internal DevComponents.DotNetBar.LabelX lblTueAttendance;
        internal DevComponents.DotNetBar.LabelX lblMonAttendance;
        internal DevComponents.DotNetBar.PanelEx pnlMonBottom;
        internal DevComponents.DotNetBar.ButtonX btnMonDispatch;
        internal DevComponents.DotNetBar.PanelEx pnlFriBottom;
        internal DevComponents.DotNetBar.ButtonX btnFriDispatch;
        internal DevComponents.DotNetBar.PanelEx pnlSatBottom;
        internal DevComponents.DotNetBar.ButtonX btnSatDispatch;
        internal DevComponents.DotNetBar.PanelEx pnlSunBottom;
        internal DevComponents.DotNetBar.ButtonX btnSunDispatch;
        internal DevComponents.DotNetBar.PanelEx pnlThuBottom;
        internal DevComponents.DotNetBar.ButtonX btnThuDispatch;
        internal DevComponents.DotNetBar.PanelEx pnlWedBottom;
        internal DevComponents.DotNetBar.ButtonX btnWedDispatch;
        internal DevComponents.DotNetBar.PanelEx pnlTueBottom;
        internal DevComponents.DotNetBar.ButtonX btnTueDispatch;
        internal DevComponents.DotNetBar.LabelX lblMonTimeToDispatch;
        internal DevComponents.DotNetBar.LabelX lblSunTimeToDispatch;
        internal DevComponents.DotNetBar.LabelX lblSatTimeToDispatch;
        internal DevComponents.DotNetBar.LabelX lblFriTimeToDispatch;
        internal DevComponents.DotNetBar.LabelX lblThuTimeToDispatch;
        internal DevComponents.DotNetBar.LabelX lblWedTimeToDispatch;
        internal DevComponents.DotNetBar.LabelX lblTueTimeToDispatch;
        internal DevComponents.DotNetBar.LabelX lblMonProdTime;
        internal DevComponents.DotNetBar.LabelX lblFriProdTime;
        internal DevComponents.DotNetBar.LabelX lblSatProdTime;
        internal DevComponents.DotNetBar.LabelX lblSunProdTime;
        internal DevComponents.DotNetBar.LabelX lblThuProdTime;
        internal DevComponents.DotNetBar.LabelX lblWedProdTime;
        internal DevComponents.DotNetBar.LabelX lblTueProdTime;
        internal DevComponents.DotNetBar.LabelX lblWeekTotalTime;
        internal DevComponents.DotNetBar.LabelX lblWeekAttendance;
        internal DevComponents.DotNetBar.LabelX lblDispatchingOperation;
        internal DevComponents.DotNetBar.LabelX lblSunTimeDispatched;
        internal DevComponents.DotNetBar.LabelX lblSatTimeDispatched;
        internal DevComponents.DotNetBar.LabelX lblFriTimeDispatched;
        internal DevComponents.DotNetBar.LabelX lblThuTimeDispatched;
        internal DevComponents.DotNetBar.LabelX lblWedTimeDispatched;
        internal DevComponents.DotNetBar.LabelX lblTueTimeDispatched;
        internal DevComponents.DotNetBar.LabelX lblMonTimeDispatched;
        internal DevComponents.DotNetBar.ButtonItem btnDispatchAll;
        protected internal ElnoRa.ErrorProvider errorProvider1;

        #endregion

        /// <summary>
        /// Fonction d'initialisation des composantes
        /// </summary>
        public FormTimeDispatch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTimeDispatch));
            spDockingExtender1 = new ElnoRa.SpDockingExtender();
            pnlMain = new DevComponents.DotNetBar.PanelEx();
            pnlFill = new DevComponents.DotNetBar.PanelEx();
            tableLayoutPanel1 = new ElnoRa.SpTableLayoutPanel();
            pnlMonBottom = new DevComponents.DotNetBar.PanelEx();
            btnMonDispatch = new DevComponents.DotNetBar.ButtonX();
            pnlFriBottom = new DevComponents.DotNetBar.PanelEx();
            btnFriDispatch = new DevComponents.DotNetBar.ButtonX();
            pnlSatBottom = new DevComponents.DotNetBar.PanelEx();
            btnSatDispatch = new DevComponents.DotNetBar.ButtonX();
            pnlSunBottom = new DevComponents.DotNetBar.PanelEx();
            btnSunDispatch = new DevComponents.DotNetBar.ButtonX();
            pnlThuBottom = new DevComponents.DotNetBar.PanelEx();
            btnThuDispatch = new DevComponents.DotNetBar.ButtonX();
            pnlWedBottom = new DevComponents.DotNetBar.PanelEx();
            btnWedDispatch = new DevComponents.DotNetBar.ButtonX();
            pnlTueBottom = new DevComponents.DotNetBar.PanelEx();
            btnTueDispatch = new DevComponents.DotNetBar.ButtonX();
            lblSunDayNum = new DevComponents.DotNetBar.LabelX();
            lblSatDayNum = new DevComponents.DotNetBar.LabelX();
            lblFriDayNum = new DevComponents.DotNetBar.LabelX();
            lblThuDayNum = new DevComponents.DotNetBar.LabelX();
            lblWedDayNum = new DevComponents.DotNetBar.LabelX();
            lblTueDayNum = new DevComponents.DotNetBar.LabelX();
            pnlSunday = new DevComponents.DotNetBar.PanelEx();
            dgvSunday = new ElnoRa.SP_DataGridView();
            pnlSunTopInfos = new DevComponents.DotNetBar.PanelEx();
            lblSunTimeDispatched = new DevComponents.DotNetBar.LabelX();
            lblSunTimeToDispatch = new DevComponents.DotNetBar.LabelX();
            lblSunProdTime = new DevComponents.DotNetBar.LabelX();
            lblSunAttendance = new DevComponents.DotNetBar.LabelX();
            pnlSaturday = new DevComponents.DotNetBar.PanelEx();
            dgvSaturday = new ElnoRa.SP_DataGridView();
            pnlSatTopInfos = new DevComponents.DotNetBar.PanelEx();
            lblSatTimeDispatched = new DevComponents.DotNetBar.LabelX();
            lblSatTimeToDispatch = new DevComponents.DotNetBar.LabelX();
            lblSatProdTime = new DevComponents.DotNetBar.LabelX();
            lblSatAttendance = new DevComponents.DotNetBar.LabelX();
            pnlFriday = new DevComponents.DotNetBar.PanelEx();
            dgvFriday = new ElnoRa.SP_DataGridView();
            pnlFriTopInfos = new DevComponents.DotNetBar.PanelEx();
            lblFriTimeDispatched = new DevComponents.DotNetBar.LabelX();
            lblFriTimeToDispatch = new DevComponents.DotNetBar.LabelX();
            lblFriProdTime = new DevComponents.DotNetBar.LabelX();
            lblFriAttendance = new DevComponents.DotNetBar.LabelX();
            pnlThursday = new DevComponents.DotNetBar.PanelEx();
            dgvThursday = new ElnoRa.SP_DataGridView();
            pnlThuTopInfos = new DevComponents.DotNetBar.PanelEx();
            lblThuTimeDispatched = new DevComponents.DotNetBar.LabelX();
            lblThuTimeToDispatch = new DevComponents.DotNetBar.LabelX();
            lblThuProdTime = new DevComponents.DotNetBar.LabelX();
            lblThuAttendance = new DevComponents.DotNetBar.LabelX();
            pnlWednesday = new DevComponents.DotNetBar.PanelEx();
            dgvWednesday = new ElnoRa.SP_DataGridView();
            pnlWedTopInfos = new DevComponents.DotNetBar.PanelEx();
            lblWedTimeDispatched = new DevComponents.DotNetBar.LabelX();
            lblWedTimeToDispatch = new DevComponents.DotNetBar.LabelX();
            lblWedProdTime = new DevComponents.DotNetBar.LabelX();
            lblWedAttendance = new DevComponents.DotNetBar.LabelX();
            pnlTuesday = new DevComponents.DotNetBar.PanelEx();
            dgvTuesday = new ElnoRa.SP_DataGridView();
            pnlTueTopInfos = new DevComponents.DotNetBar.PanelEx();
            lblTueTimeDispatched = new DevComponents.DotNetBar.LabelX();
            lblTueTimeToDispatch = new DevComponents.DotNetBar.LabelX();
            lblTueProdTime = new DevComponents.DotNetBar.LabelX();
            lblTueAttendance = new DevComponents.DotNetBar.LabelX();
            pnlMonday = new DevComponents.DotNetBar.PanelEx();
            dgvMonday = new ElnoRa.SP_DataGridView();
            pnlMonTopInfos = new DevComponents.DotNetBar.PanelEx();
            lblMonTimeDispatched = new DevComponents.DotNetBar.LabelX();
            lblMonTimeToDispatch = new DevComponents.DotNetBar.LabelX();
            lblMonProdTime = new DevComponents.DotNetBar.LabelX();
            lblMonAttendance = new DevComponents.DotNetBar.LabelX();
            lblMonDayNum = new DevComponents.DotNetBar.LabelX();
            pnlWeekInfos = new DevComponents.DotNetBar.PanelEx();
            lblWeekTotalTime = new DevComponents.DotNetBar.LabelX();
            lblDispatchingOperation = new DevComponents.DotNetBar.LabelX();
            lblWeekAttendance = new DevComponents.DotNetBar.LabelX();
            lblWeekTimeToDispatch = new DevComponents.DotNetBar.LabelX();
            periodToolBar1 = new ElnoRa.Data.Alridex.PeriodToolBar();
            periodSelector = new ElnoRa.Data.Alridex.Plan.PeriodSelector();
            btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            btnWorkWeek = new DevComponents.DotNetBar.ButtonItem();
            btnWeek = new DevComponents.DotNetBar.ButtonItem();
            btnDispatchAll = new DevComponents.DotNetBar.ButtonItem();
            errorProvider1 = new ElnoRa.ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
            pnlMain.SuspendLayout();
            pnlFill.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            pnlMonBottom.SuspendLayout();
            pnlFriBottom.SuspendLayout();
            pnlSatBottom.SuspendLayout();
            pnlSunBottom.SuspendLayout();
            pnlThuBottom.SuspendLayout();
            pnlWedBottom.SuspendLayout();
            pnlTueBottom.SuspendLayout();
            pnlSunday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSunday).BeginInit();
            pnlSunTopInfos.SuspendLayout();
            pnlSaturday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSaturday).BeginInit();
            pnlSatTopInfos.SuspendLayout();
            pnlFriday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvFriday).BeginInit();
            pnlFriTopInfos.SuspendLayout();
            pnlThursday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvThursday).BeginInit();
            pnlThuTopInfos.SuspendLayout();
            pnlWednesday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvWednesday).BeginInit();
            pnlWedTopInfos.SuspendLayout();
            pnlTuesday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvTuesday).BeginInit();
            pnlTueTopInfos.SuspendLayout();
            pnlMonday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvMonday).BeginInit();
            pnlMonTopInfos.SuspendLayout();
            pnlWeekInfos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)periodToolBar1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            SuspendLayout();
            // 
            // tsButtonBar
            // 
            tsButtonBar.Size = new System.Drawing.Size(1224, 43);
            // 
            // ecCle1
            // 
            spDockingExtender1.GetSpDockProperties(ecCle1).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(ecCle1).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(ecCle1).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(ecCle1).StateButton = null;
            // 
            // tsButtonBar
            // 
            spDockingExtender1.GetSpDockProperties(tsButtonBar).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(tsButtonBar).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(tsButtonBar).ImageIndex = -1;
            // 
            // pnlRecherche
            // 
            pnlRecherche.Size = new System.Drawing.Size(1224, 30);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlRecherche)
            // 
            spDockingExtender1.GetSpDockProperties(pnlRecherche).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlRecherche).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlRecherche).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlRecherche).StateButton = null;
            // 
            // dockSiteBottom
            // 
            dockSiteBottom.Location = new System.Drawing.Point(0, 663);
            dockSiteBottom.Size = new System.Drawing.Size(1224, 0);
            // 
            // spDockingExtender1.GetSpDockProperties(dockSiteBottom)
            // 
            spDockingExtender1.GetSpDockProperties(dockSiteBottom).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(dockSiteBottom).DockPanel = null;
            // 
            // dockSiteTop
            // 
            dockSiteTop.Size = new System.Drawing.Size(1224, 0);
            // 
            // spDockingExtender1.GetSpDockProperties(dockSiteTop)
            // 
            spDockingExtender1.GetSpDockProperties(dockSiteTop).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(dockSiteTop).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(dockSiteTop).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(dockSiteTop).StateButton = null;
            // 
            // lblCle0
            // 
            spDockingExtender1.GetSpDockProperties(lblCle0).StateButton = null;
            lblCle0.Text = "Surveillance des Ts";
            // 
            // tsBtnTools
            // 
            tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { periodSelector, btnRefresh, btnWorkWeek, btnWeek, btnDispatchAll });
            // 
            // spDockingExtender1.GetSpDockProperties(lblCle1)
            // 
            spDockingExtender1.GetSpDockProperties(lblCle1).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblCle1).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblCle1).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(lblCle1).StateButton = null;
            // 
            // lblCle0
            // 
            spDockingExtender1.GetSpDockProperties(lblCle0).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblCle0).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblCle0).ImageIndex = -1;
            // 
            // spDockingExtender1.GetSpDockProperties(tsButtonBar)
            // 
            spDockingExtender1.GetSpDockProperties(tsButtonBar).StateButton = null;
            // 
            // spDockingExtender1.GetSpDockProperties(pnlPrincipal)
            // 
            spDockingExtender1.GetSpDockProperties(pnlPrincipal).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlPrincipal).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlPrincipal).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlPrincipal).StateButton = null;
            // 
            // dockSiteLeft
            // 
            spDockingExtender1.GetSpDockProperties(dockSiteLeft).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(dockSiteLeft).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(dockSiteLeft).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(dockSiteLeft).StateButton = null;
            // 
            // pnlRecherche
            // 
            pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlRecherche.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle1
            // 
            lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(pnlMain);
            pnlPrincipal.Size = new System.Drawing.Size(1224, 590);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // dockSiteLeft
            // 
            dockSiteLeft.Size = new System.Drawing.Size(0, 663);
            // 
            // spDockingExtender1.GetSpDockProperties(dockSiteBottom)
            // 
            spDockingExtender1.GetSpDockProperties(dockSiteBottom).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(dockSiteBottom).StateButton = null;
            // 
            // dockSiteRight
            // 
            dockSiteRight.Location = new System.Drawing.Point(1224, 0);
            dockSiteRight.Size = new System.Drawing.Size(0, 663);
            // 
            // spDockingExtender1.GetSpDockProperties(dockSiteRight)
            // 
            spDockingExtender1.GetSpDockProperties(dockSiteRight).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(dockSiteRight).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(dockSiteRight).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(dockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteLeft
            // 
            toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 663);
            // 
            // spDockingExtender1.GetSpDockProperties(toolBarDockSiteLeft)
            // 
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteLeft).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteLeft).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteLeft).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            toolBarDockSiteRight.Location = new System.Drawing.Point(1224, 0);
            toolBarDockSiteRight.Size = new System.Drawing.Size(0, 663);
            // 
            // spDockingExtender1.GetSpDockProperties(toolBarDockSiteRight)
            // 
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteRight).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteRight).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteRight).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            toolBarDockSiteTop.Size = new System.Drawing.Size(1224, 0);
            // 
            // spDockingExtender1.GetSpDockProperties(toolBarDockSiteTop)
            // 
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteTop).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteTop).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteTop).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 663);
            toolBarDockSiteBottom.Size = new System.Drawing.Size(1224, 0);
            // 
            // spDockingExtender1.GetSpDockProperties(toolBarDockSiteBottom)
            // 
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteBottom).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteBottom).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteBottom).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(toolBarDockSiteBottom).StateButton = null;
            // 
            // ecCle0
            // 
            ecCle0.Champ = "CYUSER_CODE";
            ecCle0.ChampCle = "CYUSER_CODE";
            spDockingExtender1.GetSpDockProperties(ecCle0).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(ecCle0).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(ecCle0).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(ecCle0).StateButton = null;
            ecCle0.Table = "T_YUSER";
            ecCle0.Titre = "Code";
            // 
            // spDockingExtender1
            // 
            spDockingExtender1.FormDockingMode = ElnoRa.DockingMode.VisualStudio2005;
            // 
            // pnlMain
            // 
            pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlMain.Controls.Add(pnlFill);
            pnlMain.Controls.Add(periodToolBar1);
            pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(1, 1);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(1222, 588);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlMain)
            // 
            spDockingExtender1.GetSpDockProperties(pnlMain).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlMain).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlMain).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlMain).StateButton = null;
            pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlMain.Style.GradientAngle = 90;
            pnlMain.TabIndex = 0;
            // 
            // pnlFill
            // 
            pnlFill.CanvasColor = System.Drawing.SystemColors.Control;
            pnlFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlFill.Controls.Add(tableLayoutPanel1);
            pnlFill.Controls.Add(pnlWeekInfos);
            pnlFill.DisabledBackColor = System.Drawing.Color.Empty;
            pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlFill.Location = new System.Drawing.Point(0, 32);
            pnlFill.Name = "pnlFill";
            pnlFill.Size = new System.Drawing.Size(1222, 556);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlFill)
            // 
            spDockingExtender1.GetSpDockProperties(pnlFill).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlFill).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlFill).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlFill).StateButton = null;
            pnlFill.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlFill.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlFill.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlFill.Style.GradientAngle = 90;
            pnlFill.TabIndex = 13;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tableLayoutPanel1.ColumnCount = 7;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel1.Controls.Add(pnlMonBottom, 0, 2);
            tableLayoutPanel1.Controls.Add(pnlFriBottom, 4, 2);
            tableLayoutPanel1.Controls.Add(pnlSatBottom, 5, 2);
            tableLayoutPanel1.Controls.Add(pnlSunBottom, 6, 2);
            tableLayoutPanel1.Controls.Add(pnlThuBottom, 3, 2);
            tableLayoutPanel1.Controls.Add(pnlWedBottom, 2, 2);
            tableLayoutPanel1.Controls.Add(pnlTueBottom, 1, 2);
            tableLayoutPanel1.Controls.Add(lblSunDayNum, 6, 0);
            tableLayoutPanel1.Controls.Add(lblSatDayNum, 5, 0);
            tableLayoutPanel1.Controls.Add(lblFriDayNum, 4, 0);
            tableLayoutPanel1.Controls.Add(pnlSunday, 6, 1);
            tableLayoutPanel1.Controls.Add(pnlSaturday, 5, 1);
            tableLayoutPanel1.Controls.Add(pnlFriday, 4, 1);
            tableLayoutPanel1.Controls.Add(lblThuDayNum, 3, 0);
            tableLayoutPanel1.Controls.Add(lblWedDayNum, 2, 0);
            tableLayoutPanel1.Controls.Add(lblTueDayNum, 1, 0);
            tableLayoutPanel1.Controls.Add(pnlThursday, 3, 1);
            tableLayoutPanel1.Controls.Add(pnlWednesday, 2, 1);
            tableLayoutPanel1.Controls.Add(pnlTuesday, 1, 1);
            tableLayoutPanel1.Controls.Add(pnlMonday, 0, 1);
            tableLayoutPanel1.Controls.Add(lblMonDayNum, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 99);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(1222, 457);
            // 
            // spDockingExtender1.GetSpDockProperties(tableLayoutPanel1)
            // 
            spDockingExtender1.GetSpDockProperties(tableLayoutPanel1).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(tableLayoutPanel1).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(tableLayoutPanel1).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(tableLayoutPanel1).StateButton = null;
            tableLayoutPanel1.TabIndex = 7;
            // 
            // pnlMonBottom
            // 
            pnlMonBottom.Controls.Add(btnMonDispatch);
            pnlMonBottom.DisabledBackColor = System.Drawing.Color.Empty;
            pnlMonBottom.Dock = System.Windows.Forms.DockStyle.Top;
            pnlMonBottom.Location = new System.Drawing.Point(3, 410);
            pnlMonBottom.Name = "pnlMonBottom";
            pnlMonBottom.Size = new System.Drawing.Size(168, 44);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlMonBottom)
            // 
            spDockingExtender1.GetSpDockProperties(pnlMonBottom).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlMonBottom).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlMonBottom).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlMonBottom).StateButton = null;
            pnlMonBottom.TabIndex = 45;
            pnlMonBottom.Text = "panelEx21";
            // 
            // btnMonDispatch
            // 
            btnMonDispatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnMonDispatch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnMonDispatch.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            btnMonDispatch.Image = Properties.Resources.Dispatch24;
            btnMonDispatch.Location = new System.Drawing.Point(115, 5);
            btnMonDispatch.Name = "btnMonDispatch";
            btnMonDispatch.Size = new System.Drawing.Size(50, 25);
            // 
            // spDockingExtender1.GetSpDockProperties(btnMonDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(btnMonDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(btnMonDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(btnMonDispatch).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(btnMonDispatch).StateButton = null;
            btnMonDispatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnMonDispatch.TabIndex = 7;
            // 
            // pnlFriBottom
            // 
            pnlFriBottom.Controls.Add(btnFriDispatch);
            pnlFriBottom.DisabledBackColor = System.Drawing.Color.Empty;
            pnlFriBottom.Dock = System.Windows.Forms.DockStyle.Top;
            pnlFriBottom.Location = new System.Drawing.Point(699, 410);
            pnlFriBottom.Name = "pnlFriBottom";
            pnlFriBottom.Size = new System.Drawing.Size(168, 44);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlFriBottom)
            // 
            spDockingExtender1.GetSpDockProperties(pnlFriBottom).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlFriBottom).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlFriBottom).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlFriBottom).StateButton = null;
            pnlFriBottom.TabIndex = 44;
            pnlFriBottom.Text = "panelEx63";
            // 
            // btnFriDispatch
            // 
            btnFriDispatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnFriDispatch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnFriDispatch.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            btnFriDispatch.Image = Properties.Resources.Dispatch24;
            btnFriDispatch.Location = new System.Drawing.Point(115, 5);
            btnFriDispatch.Name = "btnFriDispatch";
            btnFriDispatch.Size = new System.Drawing.Size(50, 25);
            // 
            // spDockingExtender1.GetSpDockProperties(btnFriDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(btnFriDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(btnFriDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(btnFriDispatch).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(btnFriDispatch).StateButton = null;
            btnFriDispatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnFriDispatch.TabIndex = 7;
            // 
            // pnlSatBottom
            // 
            pnlSatBottom.Controls.Add(btnSatDispatch);
            pnlSatBottom.DisabledBackColor = System.Drawing.Color.Empty;
            pnlSatBottom.Dock = System.Windows.Forms.DockStyle.Top;
            pnlSatBottom.Location = new System.Drawing.Point(873, 410);
            pnlSatBottom.Name = "pnlSatBottom";
            pnlSatBottom.Size = new System.Drawing.Size(168, 44);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlSatBottom)
            // 
            spDockingExtender1.GetSpDockProperties(pnlSatBottom).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlSatBottom).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlSatBottom).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlSatBottom).StateButton = null;
            pnlSatBottom.TabIndex = 43;
            pnlSatBottom.Text = "panelEx61";
            // 
            // btnSatDispatch
            // 
            btnSatDispatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnSatDispatch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnSatDispatch.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            btnSatDispatch.Image = Properties.Resources.Dispatch24;
            btnSatDispatch.Location = new System.Drawing.Point(115, 5);
            btnSatDispatch.Name = "btnSatDispatch";
            btnSatDispatch.Size = new System.Drawing.Size(50, 25);
            // 
            // spDockingExtender1.GetSpDockProperties(btnSatDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(btnSatDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(btnSatDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(btnSatDispatch).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(btnSatDispatch).StateButton = null;
            btnSatDispatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnSatDispatch.TabIndex = 7;
            // 
            // pnlSunBottom
            // 
            pnlSunBottom.Controls.Add(btnSunDispatch);
            pnlSunBottom.DisabledBackColor = System.Drawing.Color.Empty;
            pnlSunBottom.Dock = System.Windows.Forms.DockStyle.Top;
            pnlSunBottom.Location = new System.Drawing.Point(1047, 410);
            pnlSunBottom.Name = "pnlSunBottom";
            pnlSunBottom.Size = new System.Drawing.Size(172, 44);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlSunBottom)
            // 
            spDockingExtender1.GetSpDockProperties(pnlSunBottom).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlSunBottom).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlSunBottom).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlSunBottom).StateButton = null;
            pnlSunBottom.TabIndex = 42;
            pnlSunBottom.Text = "panelEx60";
            // 
            // btnSunDispatch
            // 
            btnSunDispatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnSunDispatch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnSunDispatch.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            btnSunDispatch.Image = Properties.Resources.Dispatch24;
            btnSunDispatch.Location = new System.Drawing.Point(119, 5);
            btnSunDispatch.Name = "btnSunDispatch";
            btnSunDispatch.Size = new System.Drawing.Size(50, 25);
            // 
            // spDockingExtender1.GetSpDockProperties(btnSunDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(btnSunDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(btnSunDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(btnSunDispatch).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(btnSunDispatch).StateButton = null;
            btnSunDispatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnSunDispatch.TabIndex = 7;
            // 
            // pnlThuBottom
            // 
            pnlThuBottom.Controls.Add(btnThuDispatch);
            pnlThuBottom.DisabledBackColor = System.Drawing.Color.Empty;
            pnlThuBottom.Dock = System.Windows.Forms.DockStyle.Top;
            pnlThuBottom.Location = new System.Drawing.Point(525, 410);
            pnlThuBottom.Name = "pnlThuBottom";
            pnlThuBottom.Size = new System.Drawing.Size(168, 44);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlThuBottom)
            // 
            spDockingExtender1.GetSpDockProperties(pnlThuBottom).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlThuBottom).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlThuBottom).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlThuBottom).StateButton = null;
            pnlThuBottom.TabIndex = 41;
            pnlThuBottom.Text = "panelEx58";
            // 
            // btnThuDispatch
            // 
            btnThuDispatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnThuDispatch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnThuDispatch.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            btnThuDispatch.Image = Properties.Resources.Dispatch24;
            btnThuDispatch.Location = new System.Drawing.Point(115, 5);
            btnThuDispatch.Name = "btnThuDispatch";
            btnThuDispatch.Size = new System.Drawing.Size(50, 25);
            // 
            // spDockingExtender1.GetSpDockProperties(btnThuDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(btnThuDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(btnThuDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(btnThuDispatch).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(btnThuDispatch).StateButton = null;
            btnThuDispatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnThuDispatch.TabIndex = 7;
            // 
            // pnlWedBottom
            // 
            pnlWedBottom.Controls.Add(btnWedDispatch);
            pnlWedBottom.DisabledBackColor = System.Drawing.Color.Empty;
            pnlWedBottom.Dock = System.Windows.Forms.DockStyle.Top;
            pnlWedBottom.Location = new System.Drawing.Point(351, 410);
            pnlWedBottom.Name = "pnlWedBottom";
            pnlWedBottom.Size = new System.Drawing.Size(168, 44);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlWedBottom)
            // 
            spDockingExtender1.GetSpDockProperties(pnlWedBottom).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlWedBottom).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlWedBottom).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlWedBottom).StateButton = null;
            pnlWedBottom.TabIndex = 40;
            pnlWedBottom.Text = "panelEx57";
            // 
            // btnWedDispatch
            // 
            btnWedDispatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnWedDispatch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnWedDispatch.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            btnWedDispatch.Image = Properties.Resources.Dispatch24;
            btnWedDispatch.Location = new System.Drawing.Point(115, 5);
            btnWedDispatch.Name = "btnWedDispatch";
            btnWedDispatch.Size = new System.Drawing.Size(50, 25);
            // 
            // spDockingExtender1.GetSpDockProperties(btnWedDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(btnWedDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(btnWedDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(btnWedDispatch).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(btnWedDispatch).StateButton = null;
            btnWedDispatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnWedDispatch.TabIndex = 7;
            // 
            // pnlTueBottom
            // 
            pnlTueBottom.Controls.Add(btnTueDispatch);
            pnlTueBottom.DisabledBackColor = System.Drawing.Color.Empty;
            pnlTueBottom.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTueBottom.Location = new System.Drawing.Point(177, 410);
            pnlTueBottom.Name = "pnlTueBottom";
            pnlTueBottom.Size = new System.Drawing.Size(168, 44);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlTueBottom)
            // 
            spDockingExtender1.GetSpDockProperties(pnlTueBottom).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlTueBottom).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlTueBottom).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlTueBottom).StateButton = null;
            pnlTueBottom.TabIndex = 39;
            pnlTueBottom.Text = "panelEx56";
            // 
            // btnTueDispatch
            // 
            btnTueDispatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnTueDispatch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnTueDispatch.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            btnTueDispatch.Image = Properties.Resources.Dispatch24;
            btnTueDispatch.Location = new System.Drawing.Point(115, 5);
            btnTueDispatch.Name = "btnTueDispatch";
            btnTueDispatch.Size = new System.Drawing.Size(50, 25);
            // 
            // spDockingExtender1.GetSpDockProperties(btnTueDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(btnTueDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(btnTueDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(btnTueDispatch).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(btnTueDispatch).StateButton = null;
            btnTueDispatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnTueDispatch.TabIndex = 7;
            // 
            // lblSunDayNum
            // 
            lblSunDayNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSunDayNum.Dock = System.Windows.Forms.DockStyle.Fill;
            lblSunDayNum.Location = new System.Drawing.Point(1047, 3);
            lblSunDayNum.Name = "lblSunDayNum";
            lblSunDayNum.Size = new System.Drawing.Size(172, 19);
            // 
            // spDockingExtender1.GetSpDockProperties(lblSunDayNum)
            // 
            spDockingExtender1.GetSpDockProperties(lblSunDayNum).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblSunDayNum).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblSunDayNum).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(lblSunDayNum).StateButton = null;
            lblSunDayNum.TabIndex = 38;
            lblSunDayNum.Text = "S";
            // 
            // lblSatDayNum
            // 
            lblSatDayNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSatDayNum.Dock = System.Windows.Forms.DockStyle.Fill;
            lblSatDayNum.Location = new System.Drawing.Point(873, 3);
            lblSatDayNum.Name = "lblSatDayNum";
            lblSatDayNum.Size = new System.Drawing.Size(168, 19);
            // 
            // spDockingExtender1.GetSpDockProperties(lblSatDayNum)
            // 
            spDockingExtender1.GetSpDockProperties(lblSatDayNum).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblSatDayNum).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblSatDayNum).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(lblSatDayNum).StateButton = null;
            lblSatDayNum.TabIndex = 37;
            lblSatDayNum.Text = "S";
            // 
            // lblFriDayNum
            // 
            lblFriDayNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblFriDayNum.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFriDayNum.Location = new System.Drawing.Point(699, 3);
            lblFriDayNum.Name = "lblFriDayNum";
            lblFriDayNum.Size = new System.Drawing.Size(168, 19);
            // 
            // spDockingExtender1.GetSpDockProperties(lblFriDayNum)
            // 
            spDockingExtender1.GetSpDockProperties(lblFriDayNum).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblFriDayNum).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblFriDayNum).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(lblFriDayNum).StateButton = null;
            lblFriDayNum.TabIndex = 36;
            lblFriDayNum.Text = "F";
            // 
            // lblThuDayNum
            // 
            lblThuDayNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblThuDayNum.Dock = System.Windows.Forms.DockStyle.Fill;
            lblThuDayNum.Location = new System.Drawing.Point(525, 3);
            lblThuDayNum.Name = "lblThuDayNum";
            lblThuDayNum.Size = new System.Drawing.Size(168, 19);
            // 
            // spDockingExtender1.GetSpDockProperties(lblThuDayNum)
            // 
            spDockingExtender1.GetSpDockProperties(lblThuDayNum).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblThuDayNum).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblThuDayNum).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(lblThuDayNum).StateButton = null;
            lblThuDayNum.TabIndex = 35;
            lblThuDayNum.Text = "T";
            // 
            // lblWedDayNum
            // 
            lblWedDayNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWedDayNum.Dock = System.Windows.Forms.DockStyle.Fill;
            lblWedDayNum.Location = new System.Drawing.Point(351, 3);
            lblWedDayNum.Name = "lblWedDayNum";
            lblWedDayNum.Size = new System.Drawing.Size(168, 19);
            // 
            // spDockingExtender1.GetSpDockProperties(lblWedDayNum)
            // 
            spDockingExtender1.GetSpDockProperties(lblWedDayNum).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblWedDayNum).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblWedDayNum).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(lblWedDayNum).StateButton = null;
            lblWedDayNum.TabIndex = 34;
            lblWedDayNum.Text = "W";
            // 
            // lblTueDayNum
            // 
            lblTueDayNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblTueDayNum.Dock = System.Windows.Forms.DockStyle.Fill;
            lblTueDayNum.Location = new System.Drawing.Point(177, 3);
            lblTueDayNum.Name = "lblTueDayNum";
            lblTueDayNum.Size = new System.Drawing.Size(168, 19);
            // 
            // spDockingExtender1.GetSpDockProperties(lblTueDayNum)
            // 
            spDockingExtender1.GetSpDockProperties(lblTueDayNum).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblTueDayNum).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblTueDayNum).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(lblTueDayNum).StateButton = null;
            lblTueDayNum.TabIndex = 33;
            lblTueDayNum.Text = "T";
            // 
            // pnlSunday
            // 
            pnlSunday.CanvasColor = System.Drawing.SystemColors.Control;
            pnlSunday.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlSunday.Controls.Add(dgvSunday);
            pnlSunday.Controls.Add(pnlSunTopInfos);
            pnlSunday.DisabledBackColor = System.Drawing.Color.Empty;
            pnlSunday.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlSunday.Location = new System.Drawing.Point(1047, 28);
            pnlSunday.Name = "pnlSunday";
            pnlSunday.Size = new System.Drawing.Size(172, 376);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlSunday)
            // 
            spDockingExtender1.GetSpDockProperties(pnlSunday).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlSunday).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlSunday).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlSunday).StateButton = null;
            pnlSunday.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlSunday.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlSunday.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlSunday.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlSunday.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlSunday.Style.GradientAngle = 90;
            pnlSunday.TabIndex = 31;
            pnlSunday.Text = "pnlSunday";
            // 
            // dgvSunday
            // 
            dgvSunday.AllowExpandButtons = false;
            dgvSunday.AllowUserToAddRows = false;
            dgvSunday.AllowUserToChangeEditGrid = true;
            dgvSunday.AllowUserToDeleteRows = false;
            dgvSunday.AllowUserToResizeColumns = true;
            dgvSunday.AllowUserToResizeRows = false;
            dgvSunday.AutoGenerateColumns = false;
            dgvSunday.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dgvSunday.CanEditGrid = false;
            dgvSunday.CanShowToolBar = true;
            dgvSunday.ColumnHeadersHeight = 26;
            dgvSunday.ColumnHeaderVisible = true;
            dgvSunday.DataMember = "";
            dgvSunday.DataSource = null;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvSunday.DefaultCellStyle = dataGridViewCellStyle13;
            dgvSunday.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvSunday.EditGrid = false;
            dgvSunday.EnableButtonNewInBar = true;
            dgvSunday.EnableButtonSupprInBar = true;
            dgvSunday.EnableWaitAnim = false;
            dgvSunday.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvSunday.Location = new System.Drawing.Point(0, 99);
            dgvSunday.Margin = new System.Windows.Forms.Padding(4);
            dgvSunday.MultiSelect = true;
            dgvSunday.Name = "dgvSunday";
            dgvSunday.RowHeadersVisible = true;
            dgvSunday.SaveConfig = true;
            dgvSunday.ShowColumnContextMenu = true;
            dgvSunday.ShowToolBar = false;
            dgvSunday.Size = new System.Drawing.Size(172, 277);
            dgvSunday.SortString = null;
            // 
            // spDockingExtender1.GetSpDockProperties(dgvSunday)
            // 
            spDockingExtender1.GetSpDockProperties(dgvSunday).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(dgvSunday).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(dgvSunday).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(dgvSunday).StateButton = null;
            dgvSunday.StringAlphaNumeric = true;
            dgvSunday.SupportFiltering = false;
            dgvSunday.TabIndex = 3;
            dgvSunday.VirtualMode = false;
            // 
            // pnlSunTopInfos
            // 
            pnlSunTopInfos.Controls.Add(lblSunTimeDispatched);
            pnlSunTopInfos.Controls.Add(lblSunTimeToDispatch);
            pnlSunTopInfos.Controls.Add(lblSunProdTime);
            pnlSunTopInfos.Controls.Add(lblSunAttendance);
            pnlSunTopInfos.DisabledBackColor = System.Drawing.Color.Empty;
            pnlSunTopInfos.Dock = System.Windows.Forms.DockStyle.Top;
            pnlSunTopInfos.Location = new System.Drawing.Point(0, 0);
            pnlSunTopInfos.Name = "pnlSunTopInfos";
            pnlSunTopInfos.Size = new System.Drawing.Size(172, 99);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlSunTopInfos)
            // 
            spDockingExtender1.GetSpDockProperties(pnlSunTopInfos).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlSunTopInfos).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlSunTopInfos).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlSunTopInfos).StateButton = null;
            pnlSunTopInfos.TabIndex = 10;
            pnlSunTopInfos.Text = "pnlSunTopInfos";
            // 
            // lblSunTimeDispatched
            // 
            lblSunTimeDispatched.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSunTimeDispatched.Location = new System.Drawing.Point(3, 73);
            lblSunTimeDispatched.Name = "lblSunTimeDispatched";
            lblSunTimeDispatched.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblSunTimeDispatched)
            // 
            spDockingExtender1.GetSpDockProperties(lblSunTimeDispatched).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblSunTimeDispatched).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblSunTimeDispatched).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblSunTimeDispatched).StateButton = null;
            lblSunTimeDispatched.TabIndex = 3;
            lblSunTimeDispatched.Text = "00:00";
            // 
            // lblSunTimeToDispatch
            // 
            lblSunTimeToDispatch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSunTimeToDispatch.Location = new System.Drawing.Point(3, 52);
            lblSunTimeToDispatch.Name = "lblSunTimeToDispatch";
            lblSunTimeToDispatch.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblSunTimeToDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(lblSunTimeToDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblSunTimeToDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblSunTimeToDispatch).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblSunTimeToDispatch).StateButton = null;
            lblSunTimeToDispatch.TabIndex = 2;
            lblSunTimeToDispatch.Text = "00:00";
            // 
            // lblSunProdTime
            // 
            lblSunProdTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSunProdTime.Location = new System.Drawing.Point(3, 31);
            lblSunProdTime.Name = "lblSunProdTime";
            lblSunProdTime.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblSunProdTime)
            // 
            spDockingExtender1.GetSpDockProperties(lblSunProdTime).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblSunProdTime).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblSunProdTime).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblSunProdTime).StateButton = null;
            lblSunProdTime.TabIndex = 1;
            lblSunProdTime.Text = "00:00";
            // 
            // lblSunAttendance
            // 
            lblSunAttendance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSunAttendance.Location = new System.Drawing.Point(3, 10);
            lblSunAttendance.Name = "lblSunAttendance";
            lblSunAttendance.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblSunAttendance)
            // 
            spDockingExtender1.GetSpDockProperties(lblSunAttendance).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblSunAttendance).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblSunAttendance).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblSunAttendance).StateButton = null;
            lblSunAttendance.TabIndex = 0;
            lblSunAttendance.Text = "00:00";
            // 
            // pnlSaturday
            // 
            pnlSaturday.CanvasColor = System.Drawing.SystemColors.Control;
            pnlSaturday.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlSaturday.Controls.Add(dgvSaturday);
            pnlSaturday.Controls.Add(pnlSatTopInfos);
            pnlSaturday.DisabledBackColor = System.Drawing.Color.Empty;
            pnlSaturday.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlSaturday.Location = new System.Drawing.Point(873, 28);
            pnlSaturday.Name = "pnlSaturday";
            pnlSaturday.Size = new System.Drawing.Size(168, 376);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlSaturday)
            // 
            spDockingExtender1.GetSpDockProperties(pnlSaturday).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlSaturday).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlSaturday).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlSaturday).StateButton = null;
            pnlSaturday.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlSaturday.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlSaturday.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlSaturday.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlSaturday.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlSaturday.Style.GradientAngle = 90;
            pnlSaturday.TabIndex = 30;
            pnlSaturday.Text = "pnlSaturday";
            // 
            // dgvSaturday
            // 
            dgvSaturday.AllowExpandButtons = false;
            dgvSaturday.AllowUserToAddRows = false;
            dgvSaturday.AllowUserToChangeEditGrid = true;
            dgvSaturday.AllowUserToDeleteRows = false;
            dgvSaturday.AllowUserToResizeColumns = true;
            dgvSaturday.AllowUserToResizeRows = false;
            dgvSaturday.AutoGenerateColumns = false;
            dgvSaturday.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dgvSaturday.CanEditGrid = false;
            dgvSaturday.CanShowToolBar = true;
            dgvSaturday.ColumnHeadersHeight = 26;
            dgvSaturday.ColumnHeaderVisible = true;
            dgvSaturday.DataMember = "";
            dgvSaturday.DataSource = null;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvSaturday.DefaultCellStyle = dataGridViewCellStyle14;
            dgvSaturday.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvSaturday.EditGrid = false;
            dgvSaturday.EnableButtonNewInBar = true;
            dgvSaturday.EnableButtonSupprInBar = true;
            dgvSaturday.EnableWaitAnim = false;
            dgvSaturday.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvSaturday.Location = new System.Drawing.Point(0, 99);
            dgvSaturday.Margin = new System.Windows.Forms.Padding(4);
            dgvSaturday.MultiSelect = true;
            dgvSaturday.Name = "dgvSaturday";
            dgvSaturday.RowHeadersVisible = true;
            dgvSaturday.SaveConfig = true;
            dgvSaturday.ShowColumnContextMenu = true;
            dgvSaturday.ShowToolBar = false;
            dgvSaturday.Size = new System.Drawing.Size(168, 277);
            dgvSaturday.SortString = null;
            // 
            // spDockingExtender1.GetSpDockProperties(dgvSaturday)
            // 
            spDockingExtender1.GetSpDockProperties(dgvSaturday).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(dgvSaturday).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(dgvSaturday).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(dgvSaturday).StateButton = null;
            dgvSaturday.StringAlphaNumeric = true;
            dgvSaturday.SupportFiltering = false;
            dgvSaturday.TabIndex = 3;
            dgvSaturday.VirtualMode = false;
            // 
            // pnlSatTopInfos
            // 
            pnlSatTopInfos.Controls.Add(lblSatTimeDispatched);
            pnlSatTopInfos.Controls.Add(lblSatTimeToDispatch);
            pnlSatTopInfos.Controls.Add(lblSatProdTime);
            pnlSatTopInfos.Controls.Add(lblSatAttendance);
            pnlSatTopInfos.DisabledBackColor = System.Drawing.Color.Empty;
            pnlSatTopInfos.Dock = System.Windows.Forms.DockStyle.Top;
            pnlSatTopInfos.Location = new System.Drawing.Point(0, 0);
            pnlSatTopInfos.Name = "pnlSatTopInfos";
            pnlSatTopInfos.Size = new System.Drawing.Size(168, 99);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlSatTopInfos)
            // 
            spDockingExtender1.GetSpDockProperties(pnlSatTopInfos).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlSatTopInfos).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlSatTopInfos).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlSatTopInfos).StateButton = null;
            pnlSatTopInfos.TabIndex = 9;
            pnlSatTopInfos.Text = "pnlSatTopInfos";
            // 
            // lblSatTimeDispatched
            // 
            lblSatTimeDispatched.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSatTimeDispatched.Location = new System.Drawing.Point(3, 73);
            lblSatTimeDispatched.Name = "lblSatTimeDispatched";
            lblSatTimeDispatched.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblSatTimeDispatched)
            // 
            spDockingExtender1.GetSpDockProperties(lblSatTimeDispatched).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblSatTimeDispatched).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblSatTimeDispatched).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblSatTimeDispatched).StateButton = null;
            lblSatTimeDispatched.TabIndex = 3;
            lblSatTimeDispatched.Text = "00:00";
            // 
            // lblSatTimeToDispatch
            // 
            lblSatTimeToDispatch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSatTimeToDispatch.Location = new System.Drawing.Point(3, 52);
            lblSatTimeToDispatch.Name = "lblSatTimeToDispatch";
            lblSatTimeToDispatch.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblSatTimeToDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(lblSatTimeToDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblSatTimeToDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblSatTimeToDispatch).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblSatTimeToDispatch).StateButton = null;
            lblSatTimeToDispatch.TabIndex = 2;
            lblSatTimeToDispatch.Text = "00:00";
            // 
            // lblSatProdTime
            // 
            lblSatProdTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSatProdTime.Location = new System.Drawing.Point(3, 31);
            lblSatProdTime.Name = "lblSatProdTime";
            lblSatProdTime.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblSatProdTime)
            // 
            spDockingExtender1.GetSpDockProperties(lblSatProdTime).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblSatProdTime).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblSatProdTime).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblSatProdTime).StateButton = null;
            lblSatProdTime.TabIndex = 1;
            lblSatProdTime.Text = "00:00";
            // 
            // lblSatAttendance
            // 
            lblSatAttendance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSatAttendance.Location = new System.Drawing.Point(3, 10);
            lblSatAttendance.Name = "lblSatAttendance";
            lblSatAttendance.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblSatAttendance)
            // 
            spDockingExtender1.GetSpDockProperties(lblSatAttendance).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblSatAttendance).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblSatAttendance).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblSatAttendance).StateButton = null;
            lblSatAttendance.TabIndex = 0;
            lblSatAttendance.Text = "00:00";
            // 
            // pnlFriday
            // 
            pnlFriday.CanvasColor = System.Drawing.SystemColors.Control;
            pnlFriday.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlFriday.Controls.Add(dgvFriday);
            pnlFriday.Controls.Add(pnlFriTopInfos);
            pnlFriday.DisabledBackColor = System.Drawing.Color.Empty;
            pnlFriday.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlFriday.Location = new System.Drawing.Point(699, 28);
            pnlFriday.Name = "pnlFriday";
            pnlFriday.Size = new System.Drawing.Size(168, 376);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlFriday)
            // 
            spDockingExtender1.GetSpDockProperties(pnlFriday).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlFriday).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlFriday).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlFriday).StateButton = null;
            pnlFriday.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlFriday.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlFriday.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlFriday.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlFriday.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlFriday.Style.GradientAngle = 90;
            pnlFriday.TabIndex = 29;
            pnlFriday.Text = "pnlFriday";
            // 
            // dgvFriday
            // 
            dgvFriday.AllowExpandButtons = false;
            dgvFriday.AllowUserToAddRows = false;
            dgvFriday.AllowUserToChangeEditGrid = true;
            dgvFriday.AllowUserToDeleteRows = false;
            dgvFriday.AllowUserToResizeColumns = true;
            dgvFriday.AllowUserToResizeRows = false;
            dgvFriday.AutoGenerateColumns = false;
            dgvFriday.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dgvFriday.CanEditGrid = false;
            dgvFriday.CanShowToolBar = true;
            dgvFriday.ColumnHeadersHeight = 26;
            dgvFriday.ColumnHeaderVisible = true;
            dgvFriday.DataMember = "";
            dgvFriday.DataSource = null;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvFriday.DefaultCellStyle = dataGridViewCellStyle15;
            dgvFriday.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvFriday.EditGrid = false;
            dgvFriday.EnableButtonNewInBar = true;
            dgvFriday.EnableButtonSupprInBar = true;
            dgvFriday.EnableWaitAnim = false;
            dgvFriday.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvFriday.Location = new System.Drawing.Point(0, 99);
            dgvFriday.Margin = new System.Windows.Forms.Padding(4);
            dgvFriday.MultiSelect = true;
            dgvFriday.Name = "dgvFriday";
            dgvFriday.RowHeadersVisible = true;
            dgvFriday.SaveConfig = true;
            dgvFriday.ShowColumnContextMenu = true;
            dgvFriday.ShowToolBar = false;
            dgvFriday.Size = new System.Drawing.Size(168, 277);
            dgvFriday.SortString = null;
            // 
            // spDockingExtender1.GetSpDockProperties(dgvFriday)
            // 
            spDockingExtender1.GetSpDockProperties(dgvFriday).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(dgvFriday).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(dgvFriday).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(dgvFriday).StateButton = null;
            dgvFriday.StringAlphaNumeric = true;
            dgvFriday.SupportFiltering = false;
            dgvFriday.TabIndex = 3;
            dgvFriday.VirtualMode = false;
            // 
            // pnlFriTopInfos
            // 
            pnlFriTopInfos.Controls.Add(lblFriTimeDispatched);
            pnlFriTopInfos.Controls.Add(lblFriTimeToDispatch);
            pnlFriTopInfos.Controls.Add(lblFriProdTime);
            pnlFriTopInfos.Controls.Add(lblFriAttendance);
            pnlFriTopInfos.DisabledBackColor = System.Drawing.Color.Empty;
            pnlFriTopInfos.Dock = System.Windows.Forms.DockStyle.Top;
            pnlFriTopInfos.Location = new System.Drawing.Point(0, 0);
            pnlFriTopInfos.Name = "pnlFriTopInfos";
            pnlFriTopInfos.Size = new System.Drawing.Size(168, 99);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlFriTopInfos)
            // 
            spDockingExtender1.GetSpDockProperties(pnlFriTopInfos).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlFriTopInfos).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlFriTopInfos).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlFriTopInfos).StateButton = null;
            pnlFriTopInfos.TabIndex = 8;
            pnlFriTopInfos.Text = "pnlFriTopInfos";
            // 
            // lblFriTimeDispatched
            // 
            lblFriTimeDispatched.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblFriTimeDispatched.Location = new System.Drawing.Point(3, 73);
            lblFriTimeDispatched.Name = "lblFriTimeDispatched";
            lblFriTimeDispatched.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblFriTimeDispatched)
            // 
            spDockingExtender1.GetSpDockProperties(lblFriTimeDispatched).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblFriTimeDispatched).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblFriTimeDispatched).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblFriTimeDispatched).StateButton = null;
            lblFriTimeDispatched.TabIndex = 3;
            lblFriTimeDispatched.Text = "00:00";
            // 
            // lblFriTimeToDispatch
            // 
            lblFriTimeToDispatch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblFriTimeToDispatch.Location = new System.Drawing.Point(3, 52);
            lblFriTimeToDispatch.Name = "lblFriTimeToDispatch";
            lblFriTimeToDispatch.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblFriTimeToDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(lblFriTimeToDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblFriTimeToDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblFriTimeToDispatch).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblFriTimeToDispatch).StateButton = null;
            lblFriTimeToDispatch.TabIndex = 2;
            lblFriTimeToDispatch.Text = "00:00";
            // 
            // lblFriProdTime
            // 
            lblFriProdTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblFriProdTime.Location = new System.Drawing.Point(3, 31);
            lblFriProdTime.Name = "lblFriProdTime";
            lblFriProdTime.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblFriProdTime)
            // 
            spDockingExtender1.GetSpDockProperties(lblFriProdTime).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblFriProdTime).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblFriProdTime).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblFriProdTime).StateButton = null;
            lblFriProdTime.TabIndex = 1;
            lblFriProdTime.Text = "00:00";
            // 
            // lblFriAttendance
            // 
            lblFriAttendance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblFriAttendance.Location = new System.Drawing.Point(3, 10);
            lblFriAttendance.Name = "lblFriAttendance";
            lblFriAttendance.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblFriAttendance)
            // 
            spDockingExtender1.GetSpDockProperties(lblFriAttendance).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblFriAttendance).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblFriAttendance).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblFriAttendance).StateButton = null;
            lblFriAttendance.TabIndex = 0;
            lblFriAttendance.Text = "00:00";
            // 
            // pnlThursday
            // 
            pnlThursday.CanvasColor = System.Drawing.SystemColors.Control;
            pnlThursday.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlThursday.Controls.Add(dgvThursday);
            pnlThursday.Controls.Add(pnlThuTopInfos);
            pnlThursday.DisabledBackColor = System.Drawing.Color.Empty;
            pnlThursday.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlThursday.Location = new System.Drawing.Point(525, 28);
            pnlThursday.Name = "pnlThursday";
            pnlThursday.Size = new System.Drawing.Size(168, 376);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlThursday)
            // 
            spDockingExtender1.GetSpDockProperties(pnlThursday).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlThursday).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlThursday).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlThursday).StateButton = null;
            pnlThursday.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlThursday.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlThursday.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlThursday.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlThursday.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlThursday.Style.GradientAngle = 90;
            pnlThursday.TabIndex = 28;
            pnlThursday.Text = "pnlThursday";
            // 
            // dgvThursday
            // 
            dgvThursday.AllowExpandButtons = false;
            dgvThursday.AllowUserToAddRows = false;
            dgvThursday.AllowUserToChangeEditGrid = true;
            dgvThursday.AllowUserToDeleteRows = false;
            dgvThursday.AllowUserToResizeColumns = true;
            dgvThursday.AllowUserToResizeRows = false;
            dgvThursday.AutoGenerateColumns = false;
            dgvThursday.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dgvThursday.CanEditGrid = false;
            dgvThursday.CanShowToolBar = true;
            dgvThursday.ColumnHeadersHeight = 26;
            dgvThursday.ColumnHeaderVisible = true;
            dgvThursday.DataMember = "";
            dgvThursday.DataSource = null;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvThursday.DefaultCellStyle = dataGridViewCellStyle16;
            dgvThursday.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvThursday.EditGrid = false;
            dgvThursday.EnableButtonNewInBar = true;
            dgvThursday.EnableButtonSupprInBar = true;
            dgvThursday.EnableWaitAnim = false;
            dgvThursday.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvThursday.Location = new System.Drawing.Point(0, 99);
            dgvThursday.Margin = new System.Windows.Forms.Padding(4);
            dgvThursday.MultiSelect = true;
            dgvThursday.Name = "dgvThursday";
            dgvThursday.RowHeadersVisible = true;
            dgvThursday.SaveConfig = true;
            dgvThursday.ShowColumnContextMenu = true;
            dgvThursday.ShowToolBar = false;
            dgvThursday.Size = new System.Drawing.Size(168, 277);
            dgvThursday.SortString = null;
            // 
            // spDockingExtender1.GetSpDockProperties(dgvThursday)
            // 
            spDockingExtender1.GetSpDockProperties(dgvThursday).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(dgvThursday).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(dgvThursday).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(dgvThursday).StateButton = null;
            dgvThursday.StringAlphaNumeric = true;
            dgvThursday.SupportFiltering = false;
            dgvThursday.TabIndex = 3;
            dgvThursday.VirtualMode = false;
            // 
            // pnlThuTopInfos
            // 
            pnlThuTopInfos.Controls.Add(lblThuTimeDispatched);
            pnlThuTopInfos.Controls.Add(lblThuTimeToDispatch);
            pnlThuTopInfos.Controls.Add(lblThuProdTime);
            pnlThuTopInfos.Controls.Add(lblThuAttendance);
            pnlThuTopInfos.DisabledBackColor = System.Drawing.Color.Empty;
            pnlThuTopInfos.Dock = System.Windows.Forms.DockStyle.Top;
            pnlThuTopInfos.Location = new System.Drawing.Point(0, 0);
            pnlThuTopInfos.Name = "pnlThuTopInfos";
            pnlThuTopInfos.Size = new System.Drawing.Size(168, 99);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlThuTopInfos)
            // 
            spDockingExtender1.GetSpDockProperties(pnlThuTopInfos).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlThuTopInfos).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlThuTopInfos).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlThuTopInfos).StateButton = null;
            pnlThuTopInfos.TabIndex = 7;
            pnlThuTopInfos.Text = "panelEx36";
            // 
            // lblThuTimeDispatched
            // 
            lblThuTimeDispatched.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblThuTimeDispatched.Location = new System.Drawing.Point(3, 73);
            lblThuTimeDispatched.Name = "lblThuTimeDispatched";
            lblThuTimeDispatched.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblThuTimeDispatched)
            // 
            spDockingExtender1.GetSpDockProperties(lblThuTimeDispatched).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblThuTimeDispatched).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblThuTimeDispatched).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblThuTimeDispatched).StateButton = null;
            lblThuTimeDispatched.TabIndex = 3;
            lblThuTimeDispatched.Text = "00:00";
            // 
            // lblThuTimeToDispatch
            // 
            lblThuTimeToDispatch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblThuTimeToDispatch.Location = new System.Drawing.Point(3, 52);
            lblThuTimeToDispatch.Name = "lblThuTimeToDispatch";
            lblThuTimeToDispatch.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblThuTimeToDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(lblThuTimeToDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblThuTimeToDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblThuTimeToDispatch).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblThuTimeToDispatch).StateButton = null;
            lblThuTimeToDispatch.TabIndex = 2;
            lblThuTimeToDispatch.Text = "00:00";
            // 
            // lblThuProdTime
            // 
            lblThuProdTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblThuProdTime.Location = new System.Drawing.Point(3, 31);
            lblThuProdTime.Name = "lblThuProdTime";
            lblThuProdTime.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblThuProdTime)
            // 
            spDockingExtender1.GetSpDockProperties(lblThuProdTime).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblThuProdTime).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblThuProdTime).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblThuProdTime).StateButton = null;
            lblThuProdTime.TabIndex = 1;
            lblThuProdTime.Text = "00:00";
            // 
            // lblThuAttendance
            // 
            lblThuAttendance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblThuAttendance.Location = new System.Drawing.Point(3, 10);
            lblThuAttendance.Name = "lblThuAttendance";
            lblThuAttendance.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblThuAttendance)
            // 
            spDockingExtender1.GetSpDockProperties(lblThuAttendance).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblThuAttendance).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblThuAttendance).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblThuAttendance).StateButton = null;
            lblThuAttendance.TabIndex = 0;
            lblThuAttendance.Text = "00:00";
            // 
            // pnlWednesday
            // 
            pnlWednesday.CanvasColor = System.Drawing.SystemColors.Control;
            pnlWednesday.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlWednesday.Controls.Add(dgvWednesday);
            pnlWednesday.Controls.Add(pnlWedTopInfos);
            pnlWednesday.DisabledBackColor = System.Drawing.Color.Empty;
            pnlWednesday.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlWednesday.Location = new System.Drawing.Point(351, 28);
            pnlWednesday.Name = "pnlWednesday";
            pnlWednesday.Size = new System.Drawing.Size(168, 376);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlWednesday)
            // 
            spDockingExtender1.GetSpDockProperties(pnlWednesday).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlWednesday).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlWednesday).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlWednesday).StateButton = null;
            pnlWednesday.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlWednesday.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlWednesday.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlWednesday.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlWednesday.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlWednesday.Style.GradientAngle = 90;
            pnlWednesday.TabIndex = 27;
            pnlWednesday.Text = "pnlWednesday";
            // 
            // dgvWednesday
            // 
            dgvWednesday.AllowExpandButtons = false;
            dgvWednesday.AllowUserToAddRows = false;
            dgvWednesday.AllowUserToChangeEditGrid = true;
            dgvWednesday.AllowUserToDeleteRows = false;
            dgvWednesday.AllowUserToResizeColumns = true;
            dgvWednesday.AllowUserToResizeRows = false;
            dgvWednesday.AutoGenerateColumns = false;
            dgvWednesday.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dgvWednesday.CanEditGrid = false;
            dgvWednesday.CanShowToolBar = true;
            dgvWednesday.ColumnHeadersHeight = 26;
            dgvWednesday.ColumnHeaderVisible = true;
            dgvWednesday.DataMember = "";
            dgvWednesday.DataSource = null;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle17.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvWednesday.DefaultCellStyle = dataGridViewCellStyle17;
            dgvWednesday.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvWednesday.EditGrid = false;
            dgvWednesday.EnableButtonNewInBar = true;
            dgvWednesday.EnableButtonSupprInBar = true;
            dgvWednesday.EnableWaitAnim = false;
            dgvWednesday.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvWednesday.Location = new System.Drawing.Point(0, 99);
            dgvWednesday.Margin = new System.Windows.Forms.Padding(4);
            dgvWednesday.MultiSelect = true;
            dgvWednesday.Name = "dgvWednesday";
            dgvWednesday.RowHeadersVisible = true;
            dgvWednesday.SaveConfig = true;
            dgvWednesday.ShowColumnContextMenu = true;
            dgvWednesday.ShowToolBar = false;
            dgvWednesday.Size = new System.Drawing.Size(168, 277);
            dgvWednesday.SortString = null;
            // 
            // spDockingExtender1.GetSpDockProperties(dgvWednesday)
            // 
            spDockingExtender1.GetSpDockProperties(dgvWednesday).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(dgvWednesday).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(dgvWednesday).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(dgvWednesday).StateButton = null;
            dgvWednesday.StringAlphaNumeric = true;
            dgvWednesday.SupportFiltering = false;
            dgvWednesday.TabIndex = 3;
            dgvWednesday.VirtualMode = false;
            // 
            // pnlWedTopInfos
            // 
            pnlWedTopInfos.Controls.Add(lblWedTimeDispatched);
            pnlWedTopInfos.Controls.Add(lblWedTimeToDispatch);
            pnlWedTopInfos.Controls.Add(lblWedProdTime);
            pnlWedTopInfos.Controls.Add(lblWedAttendance);
            pnlWedTopInfos.DisabledBackColor = System.Drawing.Color.Empty;
            pnlWedTopInfos.Dock = System.Windows.Forms.DockStyle.Top;
            pnlWedTopInfos.Location = new System.Drawing.Point(0, 0);
            pnlWedTopInfos.Name = "pnlWedTopInfos";
            pnlWedTopInfos.Size = new System.Drawing.Size(168, 99);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlWedTopInfos)
            // 
            spDockingExtender1.GetSpDockProperties(pnlWedTopInfos).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlWedTopInfos).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlWedTopInfos).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlWedTopInfos).StateButton = null;
            pnlWedTopInfos.TabIndex = 6;
            pnlWedTopInfos.Text = "pnlWedTopInfos";
            // 
            // lblWedTimeDispatched
            // 
            lblWedTimeDispatched.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWedTimeDispatched.Location = new System.Drawing.Point(3, 73);
            lblWedTimeDispatched.Name = "lblWedTimeDispatched";
            lblWedTimeDispatched.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblWedTimeDispatched)
            // 
            spDockingExtender1.GetSpDockProperties(lblWedTimeDispatched).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblWedTimeDispatched).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblWedTimeDispatched).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblWedTimeDispatched).StateButton = null;
            lblWedTimeDispatched.TabIndex = 3;
            lblWedTimeDispatched.Text = "00:00";
            // 
            // lblWedTimeToDispatch
            // 
            lblWedTimeToDispatch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWedTimeToDispatch.Location = new System.Drawing.Point(3, 52);
            lblWedTimeToDispatch.Name = "lblWedTimeToDispatch";
            lblWedTimeToDispatch.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblWedTimeToDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(lblWedTimeToDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblWedTimeToDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblWedTimeToDispatch).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblWedTimeToDispatch).StateButton = null;
            lblWedTimeToDispatch.TabIndex = 2;
            lblWedTimeToDispatch.Text = "00:00";
            // 
            // lblWedProdTime
            // 
            lblWedProdTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWedProdTime.Location = new System.Drawing.Point(3, 31);
            lblWedProdTime.Name = "lblWedProdTime";
            lblWedProdTime.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblWedProdTime)
            // 
            spDockingExtender1.GetSpDockProperties(lblWedProdTime).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblWedProdTime).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblWedProdTime).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblWedProdTime).StateButton = null;
            lblWedProdTime.TabIndex = 1;
            lblWedProdTime.Text = "00:00";
            // 
            // lblWedAttendance
            // 
            lblWedAttendance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWedAttendance.Location = new System.Drawing.Point(3, 10);
            lblWedAttendance.Name = "lblWedAttendance";
            lblWedAttendance.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblWedAttendance)
            // 
            spDockingExtender1.GetSpDockProperties(lblWedAttendance).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblWedAttendance).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblWedAttendance).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblWedAttendance).StateButton = null;
            lblWedAttendance.TabIndex = 0;
            lblWedAttendance.Text = "00:00";
            // 
            // pnlTuesday
            // 
            pnlTuesday.CanvasColor = System.Drawing.SystemColors.Control;
            pnlTuesday.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlTuesday.Controls.Add(dgvTuesday);
            pnlTuesday.Controls.Add(pnlTueTopInfos);
            pnlTuesday.DisabledBackColor = System.Drawing.Color.Empty;
            pnlTuesday.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlTuesday.Location = new System.Drawing.Point(177, 28);
            pnlTuesday.Name = "pnlTuesday";
            pnlTuesday.Size = new System.Drawing.Size(168, 376);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlTuesday)
            // 
            spDockingExtender1.GetSpDockProperties(pnlTuesday).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlTuesday).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlTuesday).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlTuesday).StateButton = null;
            pnlTuesday.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlTuesday.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlTuesday.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlTuesday.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlTuesday.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlTuesday.Style.GradientAngle = 90;
            pnlTuesday.TabIndex = 25;
            pnlTuesday.Text = "pnlTuesday";
            // 
            // dgvTuesday
            // 
            dgvTuesday.AllowExpandButtons = false;
            dgvTuesday.AllowUserToAddRows = false;
            dgvTuesday.AllowUserToChangeEditGrid = true;
            dgvTuesday.AllowUserToDeleteRows = false;
            dgvTuesday.AllowUserToResizeColumns = true;
            dgvTuesday.AllowUserToResizeRows = false;
            dgvTuesday.AutoGenerateColumns = false;
            dgvTuesday.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dgvTuesday.CanEditGrid = false;
            dgvTuesday.CanShowToolBar = true;
            dgvTuesday.ColumnHeadersHeight = 26;
            dgvTuesday.ColumnHeaderVisible = true;
            dgvTuesday.DataMember = "";
            dgvTuesday.DataSource = null;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle18.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvTuesday.DefaultCellStyle = dataGridViewCellStyle18;
            dgvTuesday.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvTuesday.EditGrid = false;
            dgvTuesday.EnableButtonNewInBar = true;
            dgvTuesday.EnableButtonSupprInBar = true;
            dgvTuesday.EnableWaitAnim = false;
            dgvTuesday.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvTuesday.Location = new System.Drawing.Point(0, 99);
            dgvTuesday.Margin = new System.Windows.Forms.Padding(4);
            dgvTuesday.MultiSelect = true;
            dgvTuesday.Name = "dgvTuesday";
            dgvTuesday.RowHeadersVisible = true;
            dgvTuesday.SaveConfig = true;
            dgvTuesday.ShowColumnContextMenu = true;
            dgvTuesday.ShowToolBar = false;
            dgvTuesday.Size = new System.Drawing.Size(168, 277);
            dgvTuesday.SortString = null;
            // 
            // spDockingExtender1.GetSpDockProperties(dgvTuesday)
            // 
            spDockingExtender1.GetSpDockProperties(dgvTuesday).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(dgvTuesday).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(dgvTuesday).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(dgvTuesday).StateButton = null;
            dgvTuesday.StringAlphaNumeric = true;
            dgvTuesday.SupportFiltering = false;
            dgvTuesday.TabIndex = 3;
            dgvTuesday.VirtualMode = false;
            // 
            // pnlTueTopInfos
            // 
            pnlTueTopInfos.Controls.Add(lblTueTimeDispatched);
            pnlTueTopInfos.Controls.Add(lblTueTimeToDispatch);
            pnlTueTopInfos.Controls.Add(lblTueProdTime);
            pnlTueTopInfos.Controls.Add(lblTueAttendance);
            pnlTueTopInfos.DisabledBackColor = System.Drawing.Color.Empty;
            pnlTueTopInfos.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTueTopInfos.Location = new System.Drawing.Point(0, 0);
            pnlTueTopInfos.Name = "pnlTueTopInfos";
            pnlTueTopInfos.Size = new System.Drawing.Size(168, 99);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlTueTopInfos)
            // 
            spDockingExtender1.GetSpDockProperties(pnlTueTopInfos).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlTueTopInfos).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlTueTopInfos).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlTueTopInfos).StateButton = null;
            pnlTueTopInfos.TabIndex = 5;
            pnlTueTopInfos.Text = "pnlTueTopInfos";
            // 
            // lblTueTimeDispatched
            // 
            lblTueTimeDispatched.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblTueTimeDispatched.Location = new System.Drawing.Point(3, 73);
            lblTueTimeDispatched.Name = "lblTueTimeDispatched";
            lblTueTimeDispatched.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblTueTimeDispatched)
            // 
            spDockingExtender1.GetSpDockProperties(lblTueTimeDispatched).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblTueTimeDispatched).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblTueTimeDispatched).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblTueTimeDispatched).StateButton = null;
            lblTueTimeDispatched.TabIndex = 3;
            lblTueTimeDispatched.Text = "00:00";
            // 
            // lblTueTimeToDispatch
            // 
            lblTueTimeToDispatch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblTueTimeToDispatch.Location = new System.Drawing.Point(3, 52);
            lblTueTimeToDispatch.Name = "lblTueTimeToDispatch";
            lblTueTimeToDispatch.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblTueTimeToDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(lblTueTimeToDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblTueTimeToDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblTueTimeToDispatch).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblTueTimeToDispatch).StateButton = null;
            lblTueTimeToDispatch.TabIndex = 2;
            lblTueTimeToDispatch.Text = "00:00";
            // 
            // lblTueProdTime
            // 
            lblTueProdTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblTueProdTime.Location = new System.Drawing.Point(3, 31);
            lblTueProdTime.Name = "lblTueProdTime";
            lblTueProdTime.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblTueProdTime)
            // 
            spDockingExtender1.GetSpDockProperties(lblTueProdTime).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblTueProdTime).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblTueProdTime).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblTueProdTime).StateButton = null;
            lblTueProdTime.TabIndex = 1;
            lblTueProdTime.Text = "00:00";
            // 
            // lblTueAttendance
            // 
            lblTueAttendance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblTueAttendance.Location = new System.Drawing.Point(3, 10);
            lblTueAttendance.Name = "lblTueAttendance";
            lblTueAttendance.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblTueAttendance)
            // 
            spDockingExtender1.GetSpDockProperties(lblTueAttendance).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblTueAttendance).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblTueAttendance).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblTueAttendance).StateButton = null;
            lblTueAttendance.TabIndex = 0;
            lblTueAttendance.Text = "00:00";
            // 
            // pnlMonday
            // 
            pnlMonday.CanvasColor = System.Drawing.SystemColors.Control;
            pnlMonday.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlMonday.Controls.Add(dgvMonday);
            pnlMonday.Controls.Add(pnlMonTopInfos);
            pnlMonday.DisabledBackColor = System.Drawing.Color.Empty;
            pnlMonday.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMonday.Location = new System.Drawing.Point(3, 28);
            pnlMonday.Name = "pnlMonday";
            pnlMonday.Size = new System.Drawing.Size(168, 376);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlMonday)
            // 
            spDockingExtender1.GetSpDockProperties(pnlMonday).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlMonday).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlMonday).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlMonday).StateButton = null;
            pnlMonday.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlMonday.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlMonday.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlMonday.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlMonday.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlMonday.Style.GradientAngle = 90;
            pnlMonday.TabIndex = 26;
            pnlMonday.Text = "pnlMonday";
            // 
            // dgvMonday
            // 
            dgvMonday.AllowExpandButtons = false;
            dgvMonday.AllowUserToAddRows = false;
            dgvMonday.AllowUserToChangeEditGrid = true;
            dgvMonday.AllowUserToDeleteRows = false;
            dgvMonday.AllowUserToResizeColumns = true;
            dgvMonday.AllowUserToResizeRows = false;
            dgvMonday.AutoGenerateColumns = false;
            dgvMonday.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dgvMonday.CanEditGrid = false;
            dgvMonday.CanShowToolBar = true;
            dgvMonday.ColumnHeadersHeight = 26;
            dgvMonday.ColumnHeaderVisible = true;
            dgvMonday.DataMember = "";
            dgvMonday.DataSource = null;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle19.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvMonday.DefaultCellStyle = dataGridViewCellStyle19;
            dgvMonday.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvMonday.EditGrid = false;
            dgvMonday.EnableButtonNewInBar = true;
            dgvMonday.EnableButtonSupprInBar = true;
            dgvMonday.EnableWaitAnim = false;
            dgvMonday.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvMonday.Location = new System.Drawing.Point(0, 99);
            dgvMonday.Margin = new System.Windows.Forms.Padding(4);
            dgvMonday.MultiSelect = true;
            dgvMonday.Name = "dgvMonday";
            dgvMonday.RowHeadersVisible = true;
            dgvMonday.SaveConfig = true;
            dgvMonday.ShowColumnContextMenu = true;
            dgvMonday.ShowToolBar = false;
            dgvMonday.Size = new System.Drawing.Size(168, 277);
            dgvMonday.SortString = null;
            // 
            // spDockingExtender1.GetSpDockProperties(dgvMonday)
            // 
            spDockingExtender1.GetSpDockProperties(dgvMonday).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(dgvMonday).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(dgvMonday).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(dgvMonday).StateButton = null;
            dgvMonday.StringAlphaNumeric = true;
            dgvMonday.SupportFiltering = false;
            dgvMonday.TabIndex = 3;
            dgvMonday.VirtualMode = false;
            // 
            // pnlMonTopInfos
            // 
            pnlMonTopInfos.Controls.Add(lblMonTimeDispatched);
            pnlMonTopInfos.Controls.Add(lblMonTimeToDispatch);
            pnlMonTopInfos.Controls.Add(lblMonProdTime);
            pnlMonTopInfos.Controls.Add(lblMonAttendance);
            pnlMonTopInfos.DisabledBackColor = System.Drawing.Color.Empty;
            pnlMonTopInfos.Dock = System.Windows.Forms.DockStyle.Top;
            pnlMonTopInfos.Location = new System.Drawing.Point(0, 0);
            pnlMonTopInfos.Name = "pnlMonTopInfos";
            pnlMonTopInfos.Size = new System.Drawing.Size(168, 99);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlMonTopInfos)
            // 
            spDockingExtender1.GetSpDockProperties(pnlMonTopInfos).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlMonTopInfos).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlMonTopInfos).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlMonTopInfos).StateButton = null;
            pnlMonTopInfos.TabIndex = 4;
            pnlMonTopInfos.Text = "pnlMonTopInfos";
            // 
            // lblMonTimeDispatched
            // 
            lblMonTimeDispatched.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblMonTimeDispatched.Location = new System.Drawing.Point(3, 73);
            lblMonTimeDispatched.Name = "lblMonTimeDispatched";
            lblMonTimeDispatched.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblMonTimeDispatched)
            // 
            spDockingExtender1.GetSpDockProperties(lblMonTimeDispatched).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblMonTimeDispatched).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblMonTimeDispatched).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblMonTimeDispatched).StateButton = null;
            lblMonTimeDispatched.TabIndex = 3;
            lblMonTimeDispatched.Text = "00:00";
            // 
            // lblMonTimeToDispatch
            // 
            lblMonTimeToDispatch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblMonTimeToDispatch.Location = new System.Drawing.Point(3, 52);
            lblMonTimeToDispatch.Name = "lblMonTimeToDispatch";
            lblMonTimeToDispatch.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblMonTimeToDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(lblMonTimeToDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblMonTimeToDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblMonTimeToDispatch).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblMonTimeToDispatch).StateButton = null;
            lblMonTimeToDispatch.TabIndex = 2;
            lblMonTimeToDispatch.Text = "00:00";
            // 
            // lblMonProdTime
            // 
            lblMonProdTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblMonProdTime.Location = new System.Drawing.Point(3, 31);
            lblMonProdTime.Name = "lblMonProdTime";
            lblMonProdTime.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblMonProdTime)
            // 
            spDockingExtender1.GetSpDockProperties(lblMonProdTime).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblMonProdTime).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblMonProdTime).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblMonProdTime).StateButton = null;
            lblMonProdTime.TabIndex = 1;
            lblMonProdTime.Text = "00:00";
            // 
            // lblMonAttendance
            // 
            lblMonAttendance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblMonAttendance.Location = new System.Drawing.Point(3, 10);
            lblMonAttendance.Name = "lblMonAttendance";
            lblMonAttendance.Size = new System.Drawing.Size(162, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblMonAttendance)
            // 
            spDockingExtender1.GetSpDockProperties(lblMonAttendance).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblMonAttendance).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblMonAttendance).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblMonAttendance).StateButton = null;
            lblMonAttendance.TabIndex = 0;
            lblMonAttendance.Text = "00:00";
            // 
            // lblMonDayNum
            // 
            lblMonDayNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblMonDayNum.Dock = System.Windows.Forms.DockStyle.Fill;
            lblMonDayNum.Location = new System.Drawing.Point(3, 3);
            lblMonDayNum.Name = "lblMonDayNum";
            lblMonDayNum.Size = new System.Drawing.Size(168, 19);
            // 
            // spDockingExtender1.GetSpDockProperties(lblMonDayNum)
            // 
            spDockingExtender1.GetSpDockProperties(lblMonDayNum).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblMonDayNum).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblMonDayNum).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(lblMonDayNum).StateButton = null;
            lblMonDayNum.TabIndex = 32;
            lblMonDayNum.Text = "M";
            // 
            // pnlWeekInfos
            // 
            pnlWeekInfos.CanvasColor = System.Drawing.SystemColors.Control;
            pnlWeekInfos.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlWeekInfos.Controls.Add(lblWeekTotalTime);
            pnlWeekInfos.Controls.Add(lblDispatchingOperation);
            pnlWeekInfos.Controls.Add(lblWeekAttendance);
            pnlWeekInfos.Controls.Add(lblWeekTimeToDispatch);
            pnlWeekInfos.DisabledBackColor = System.Drawing.Color.Empty;
            pnlWeekInfos.Dock = System.Windows.Forms.DockStyle.Top;
            pnlWeekInfos.Location = new System.Drawing.Point(0, 0);
            pnlWeekInfos.Name = "panelEx29";
            pnlWeekInfos.Size = new System.Drawing.Size(1222, 99);
            // 
            // spDockingExtender1.GetSpDockProperties(pnlWeekInfos)
            // 
            spDockingExtender1.GetSpDockProperties(pnlWeekInfos).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(pnlWeekInfos).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(pnlWeekInfos).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(pnlWeekInfos).StateButton = null;
            pnlWeekInfos.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlWeekInfos.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlWeekInfos.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlWeekInfos.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlWeekInfos.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlWeekInfos.Style.GradientAngle = 90;
            pnlWeekInfos.TabIndex = 7;
            // 
            // lblWeekTotalTime
            // 
            lblWeekTotalTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWeekTotalTime.Location = new System.Drawing.Point(3, 52);
            lblWeekTotalTime.Name = "lblWeekTotalTime";
            lblWeekTotalTime.Size = new System.Drawing.Size(342, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblWeekTotalTime)
            // 
            spDockingExtender1.GetSpDockProperties(lblWeekTotalTime).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblWeekTotalTime).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblWeekTotalTime).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblWeekTotalTime).StateButton = null;
            lblWeekTotalTime.TabIndex = 10;
            lblWeekTotalTime.Text = "00:00";
            // 
            // lblDispatchingOperation
            // 
            lblDispatchingOperation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblDispatchingOperation.Location = new System.Drawing.Point(3, 10);
            lblDispatchingOperation.Name = "lblDispatchingOperation";
            lblDispatchingOperation.Size = new System.Drawing.Size(342, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblDispatchingOperation)
            // 
            spDockingExtender1.GetSpDockProperties(lblDispatchingOperation).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblDispatchingOperation).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblDispatchingOperation).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblDispatchingOperation).StateButton = null;
            lblDispatchingOperation.TabIndex = 4;
            lblDispatchingOperation.Text = "Vérification du temps disponible des employés";
            // 
            // lblWeekAttendance
            // 
            lblWeekAttendance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWeekAttendance.Location = new System.Drawing.Point(3, 31);
            lblWeekAttendance.Name = "lblWeekAttendance";
            lblWeekAttendance.Size = new System.Drawing.Size(342, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblWeekAttendance)
            // 
            spDockingExtender1.GetSpDockProperties(lblWeekAttendance).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblWeekAttendance).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblWeekAttendance).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblWeekAttendance).StateButton = null;
            lblWeekAttendance.TabIndex = 4;
            lblWeekAttendance.Text = "00:00";
            // 
            // lblWeekTimeToDispatch
            // 
            lblWeekTimeToDispatch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWeekTimeToDispatch.Location = new System.Drawing.Point(3, 73);
            lblWeekTimeToDispatch.Name = "lblWeekTimeToDispatch";
            lblWeekTimeToDispatch.Size = new System.Drawing.Size(342, 15);
            // 
            // spDockingExtender1.GetSpDockProperties(lblWeekTimeToDispatch)
            // 
            spDockingExtender1.GetSpDockProperties(lblWeekTimeToDispatch).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(lblWeekTimeToDispatch).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(lblWeekTimeToDispatch).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(lblWeekTimeToDispatch).StateButton = null;
            lblWeekTimeToDispatch.TabIndex = 3;
            lblWeekTimeToDispatch.Text = "00:00";
            // 
            // periodToolBar1
            // 
            periodToolBar1.AntiAlias = true;
            periodToolBar1.BarType = DevComponents.DotNetBar.eBarType.Toolbar;
            periodToolBar1.CanAutoHide = false;
            periodToolBar1.CanCustomize = false;
            periodToolBar1.CanUndock = false;
            periodToolBar1.Dock = System.Windows.Forms.DockStyle.Top;
            periodToolBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            periodToolBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            periodToolBar1.IsMaximized = false;
            periodToolBar1.Location = new System.Drawing.Point(0, 0);
            periodToolBar1.Name = "periodToolBar1";
            periodToolBar1.PaddingBottom = 3;
            periodToolBar1.PaddingTop = 3;
            periodToolBar1.PeriodSelector = null;
            periodToolBar1.RoundCorners = false;
            periodToolBar1.ShowCurrentButton = true;
            periodToolBar1.ShowFindButton = true;
            periodToolBar1.Size = new System.Drawing.Size(1222, 32);
            // 
            // spDockingExtender1.GetSpDockProperties(periodToolBar1)
            // 
            spDockingExtender1.GetSpDockProperties(periodToolBar1).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(periodToolBar1).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(periodToolBar1).ImageIndex = 0;
            spDockingExtender1.GetSpDockProperties(periodToolBar1).StateButton = null;
            periodToolBar1.Stretch = true;
            periodToolBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            periodToolBar1.TabIndex = 12;
            periodToolBar1.TabStop = false;
            periodToolBar1.View = ~default(ElnoRa.Data.Alridex.Plan.CalendarView);
            // 
            // periodSelector
            // 
            periodSelector.GlobalItem = false;
            periodSelector.MultiSelection = false;
            periodSelector.Name = "periodSelector";
            periodSelector.ReadOnly = false;
            periodSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            periodSelector.Value = ElnoRa.Data.Alridex.Plan.CalendarView.Custom;
            // 
            // btnRefresh
            // 
            btnRefresh.BeginGroup = true;
            btnRefresh.Category = "Sp.Resources.Pna.PnaString";
            btnRefresh.GlobalItem = false;
            btnRefresh.Icon = (System.Drawing.Icon)resources.GetObject("btnRefresh.Icon");
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            btnRefresh.Text = "Chercher";
            btnRefresh.Tooltip = "Chercher";
            // 
            // btnWorkWeek
            // 
            btnWorkWeek.BeginGroup = true;
            btnWorkWeek.Category = "Sp.Resources.Pna.PnaString";
            btnWorkWeek.Checked = true;
            btnWorkWeek.Icon = (System.Drawing.Icon)resources.GetObject("btnWorkWeek.Icon");
            btnWorkWeek.Name = "btnWorkWeek";
            btnWorkWeek.Text = "Semaine";
            // 
            // btnWeek
            // 
            btnWeek.Category = "Sp.Resources.Pna.PnaString";
            btnWeek.Icon = (System.Drawing.Icon)resources.GetObject("btnWeek.Icon");
            btnWeek.Name = "btnWeek";
            btnWeek.Text = "Semaine étendue";
            // 
            // btnDispatchAll
            // 
            btnDispatchAll.BeginGroup = true;
            btnDispatchAll.Category = "Sp.Resources.Pna.Plm.PlmString";
            btnDispatchAll.Icon = (System.Drawing.Icon)resources.GetObject("btnDispatchAll.Icon");
            btnDispatchAll.Name = "btnDispatchAll";
            btnDispatchAll.Text = "Tout dispatcher";
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // FormTimeDispatch
            // 
            ActiveKey2 = false;
            DockingExtender = spDockingExtender1;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            LabelKey1 = "Surveillance des Ts";
            MinimumSize = new System.Drawing.Size(1020, 574);
            Name = "FormTimeDispatch";
            Size = new System.Drawing.Size(1224, 663);
            // 
            // spDockingExtender1.GetSpDockProperties(this)
            // 
            spDockingExtender1.GetSpDockProperties(this).ConfigSerializationName = "";
            spDockingExtender1.GetSpDockProperties(this).DockPanel = null;
            spDockingExtender1.GetSpDockProperties(this).ImageIndex = -1;
            spDockingExtender1.GetSpDockProperties(this).StateButton = null;
            Titre = "Surveillance des Ts";
            Controls.SetChildIndex(toolBarDockSiteBottom, 0);
            Controls.SetChildIndex(toolBarDockSiteTop, 0);
            Controls.SetChildIndex(toolBarDockSiteRight, 0);
            Controls.SetChildIndex(toolBarDockSiteLeft, 0);
            Controls.SetChildIndex(dockSiteRight, 0);
            Controls.SetChildIndex(dockSiteLeft, 0);
            Controls.SetChildIndex(dockSiteBottom, 0);
            Controls.SetChildIndex(dockSiteTop, 0);
            Controls.SetChildIndex(tsButtonBar, 0);
            Controls.SetChildIndex(pnlRecherche, 0);
            Controls.SetChildIndex(pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).EndInit();
            pnlRecherche.ResumeLayout(false);
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).EndInit();
            pnlMain.ResumeLayout(false);
            pnlFill.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            pnlMonBottom.ResumeLayout(false);
            pnlFriBottom.ResumeLayout(false);
            pnlSatBottom.ResumeLayout(false);
            pnlSunBottom.ResumeLayout(false);
            pnlThuBottom.ResumeLayout(false);
            pnlWedBottom.ResumeLayout(false);
            pnlTueBottom.ResumeLayout(false);
            pnlSunday.ResumeLayout(false);
            HelpId = 262;
            ((System.ComponentModel.ISupportInitialize)dgvSunday).EndInit();
            pnlSunTopInfos.ResumeLayout(false);
            pnlSaturday.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvSaturday).EndInit();
            pnlSatTopInfos.ResumeLayout(false);
            pnlFriday.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvFriday).EndInit();
            pnlFriTopInfos.ResumeLayout(false);
            pnlThursday.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvThursday).EndInit();
            pnlThuTopInfos.ResumeLayout(false);
            pnlWednesday.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvWednesday).EndInit();
            pnlWedTopInfos.ResumeLayout(false);
            pnlTuesday.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvTuesday).EndInit();
            pnlTueTopInfos.ResumeLayout(false);
            pnlMonday.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvMonday).EndInit();
            pnlMonTopInfos.ResumeLayout(false);
            pnlWeekInfos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)periodToolBar1).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
