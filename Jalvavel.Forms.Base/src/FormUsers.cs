/*
 * Builds a user-editing screen on top of FormStandard, with three tabs placed in the inherited
 * pnlPrincipal: user fields, two group lists with add and remove buttons, and read-only directory
 * fields. The user-tab controls bind through bsUsersRow to Users_Row columns with
 * OnPropertyChanged, so each edit reaches the row as soon as the control's value changes. The
 * inherited ecCle0 is pointed at the Users table, with UsrLog as its field and UsrId as its key
 * field.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using NormeLin.Base.Users;
using Jalvavel.Forms.Base.Properties;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Hidden from the designer toolbox; the form is only opened by code. Fields bind through
    /// bsUsersRow to a Users_Row, so renaming a bound column breaks the binding at run time, not at
    /// compile time.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed partial class FormUsers : FormStandard
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// DataSource is set to the Users_Row type, not to an instance, so the bindings have a
        /// schema but no row to show until a row is supplied.
        /// </summary>
        internal BindingSource bsUsersRow;
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        internal TabItem tiUserGroup;
        private PanelEx tsp0;
        private PanelEx tsp1;
        private LabelX lblLogin;
        private LabelX lblFirstName;
        private LabelX LabelX2;
        private LabelX LabelX1;
        /// <summary>
        /// Login is forced to upper case as it is typed, so the bound UsrLog value is always stored
        /// upper case.
        /// </summary>
        internal ElnoRa.SPTextBox tbUsrLog;
        internal ElnoRa.SPTextBox tbUsrNam;
        internal ElnoRa.SPTextBox tbUsrFnm;
        /// <summary>
        /// Password box starts disabled and masked; it shows the bound UsrPwd column but cannot be
        /// typed into directly.
        /// </summary>
        internal ElnoRa.SPTextBox tbUsrPwd;
        internal ButtonX btnRemoveGrp;
        internal ButtonX btnAddGrp;
        private DevComponents.DotNetBar.Controls.GroupPanel grpPnlGineral;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbUsrAct;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbUsrMultiCpy;
        /// <summary>
        /// Both group lists accept drops, use Tile view with 270-pixel tiles matching their
        /// 270-pixel width, and sort ascending, so item order follows text, not insertion order.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.ListViewEx lvGroupForUser;
        private Bar bar2;
        private PanelEx tsp3;
        internal ButtonItem btnCreGrpUtl;
        internal DevComponents.DotNetBar.Controls.ListViewEx lvGroup;
        private PanelEx tsp4;
        private PanelEx tsp2;
        private ControlContainerItem controlContainerItem1;
        private DevComponents.DotNetBar.Controls.GroupPanel panelEx3;
        internal ButtonX btnReinitPwd;
        internal LabelX lblPassword;
        private PanelEx tsp5;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        /// <summary>
        /// Directory fields are read-only and have no data binding here, so nothing typed on this
        /// tab is saved.
        /// </summary>
        internal ElnoRa.SPTextBox tbDomainUserFirstName;
        internal LabelX lblDomainFirstName;
        internal ElnoRa.SPTextBox tbDomainUserName;
        internal LabelX lblDomainName;
        private LabelX lblDomainLoginName;
        internal LabelX lblDomainLogin;
        internal ElnoRa.SPTextBox tbDomainName;
        internal ElnoRa.SPTextBox tbDomainUserLogin;
        internal ElnoRa.SPTextBox tbDomainUserDescription;
        internal LabelX lblDomainDescription;
        internal TabItem tiDomain;
        private LabelX lblDefaultModule;
        /// <summary>
        /// SelectedValue is bound to DefaultModuleId and writes back on every change; the list is a
        /// drop-down only, so free text can never reach the row.
        /// </summary>
        internal ElnoRa.SpComboBox cbDefaultModule;
        /// <summary>
        /// The 16x16 picture box sits beside cbDefaultModule; ilModuleState holds the keys
        /// "valid.png" at index 0 and "invalid.png" at index 1 for it.
        /// </summary>
        internal PictureBox pbModuleState;
        internal ImageList ilModuleState;
        internal System.Windows.Forms.ToolTip toolTip1;
        public FormUsers()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container, which also releases the binding source, tab items,
        /// image list and tooltip created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout is suspended and ISupportInitialize begun before any property is set and resumed
        /// only at the end. The SetChildIndex calls each move a control to index 0, so the last
        /// one, pnlPrincipal, ends frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUsers));
            this.components = new System.ComponentModel.Container();
            this.grpPnlGineral = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pbModuleState = new System.Windows.Forms.PictureBox();
            this.cbDefaultModule = new ElnoRa.SpComboBox();
            this.bsUsersRow = new System.Windows.Forms.BindingSource(this.components);
            this.lblDefaultModule = new DevComponents.DotNetBar.LabelX();
            this.tbUsrNam = new ElnoRa.SPTextBox();
            this.lblFirstName = new DevComponents.DotNetBar.LabelX();
            this.tbUsrFnm = new ElnoRa.SPTextBox();
            this.LabelX2 = new DevComponents.DotNetBar.LabelX();
            this.lblLogin = new DevComponents.DotNetBar.LabelX();
            this.chbUsrMultiCpy = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbUsrLog = new ElnoRa.SPTextBox();
            this.chbUsrAct = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblPassword = new DevComponents.DotNetBar.LabelX();
            this.tbUsrPwd = new ElnoRa.SPTextBox();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tsp0 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnReinitPwd = new DevComponents.DotNetBar.ButtonX();
            this.tiUserGroup = new DevComponents.DotNetBar.TabItem(this.components);
            this.tsp1 = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tsp4 = new DevComponents.DotNetBar.PanelEx();
            this.lvGroupForUser = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.tsp3 = new DevComponents.DotNetBar.PanelEx();
            this.tsp2 = new DevComponents.DotNetBar.PanelEx();
            this.lvGroup = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.LabelX1 = new DevComponents.DotNetBar.LabelX();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.btnCreGrpUtl = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddGrp = new DevComponents.DotNetBar.ButtonX();
            this.btnRemoveGrp = new DevComponents.DotNetBar.ButtonX();
            this.tiDomain = new DevComponents.DotNetBar.TabItem(this.components);
            this.tsp5 = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbDomainName = new ElnoRa.SPTextBox();
            this.tbDomainUserLogin = new ElnoRa.SPTextBox();
            this.tbDomainUserDescription = new ElnoRa.SPTextBox();
            this.lblDomainDescription = new DevComponents.DotNetBar.LabelX();
            this.tbDomainUserFirstName = new ElnoRa.SPTextBox();
            this.lblDomainFirstName = new DevComponents.DotNetBar.LabelX();
            this.tbDomainUserName = new ElnoRa.SPTextBox();
            this.lblDomainName = new DevComponents.DotNetBar.LabelX();
            this.lblDomainLoginName = new DevComponents.DotNetBar.LabelX();
            this.lblDomainLogin = new DevComponents.DotNetBar.LabelX();
            this.ilModuleState = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.grpPnlGineral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUsersRow)).BeginInit();
            this.tsp0.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.tsp1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.tsp4.SuspendLayout();
            this.tsp3.SuspendLayout();
            this.tsp2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            this.bar2.SuspendLayout();
            this.tsp5.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(950, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(950, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tsp5);
            this.pnlPrincipal.Controls.Add(this.tsp0);
            this.pnlPrincipal.Controls.Add(this.tsp1);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(950, 392);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Location = new System.Drawing.Point(4, 3);
            this.lblCle0.Text = "Login";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(950, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 465);
            this.dockSiteBottom.Size = new System.Drawing.Size(950, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 465);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(950, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 465);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 465);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(950, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 465);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(950, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 465);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(950, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "UsrLog";
            this.ecCle0.ChampCle = "UsrId";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Requete = "";
            this.ecCle0.Table = "Users";
            this.ecCle0.Titre = "Nom";
            // 
            // grpPnlGineral
            // 
            this.grpPnlGineral.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpPnlGineral.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPnlGineral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPnlGineral.Controls.Add(this.pbModuleState);
            this.grpPnlGineral.Controls.Add(this.cbDefaultModule);
            this.grpPnlGineral.Controls.Add(this.lblDefaultModule);
            this.grpPnlGineral.Controls.Add(this.tbUsrNam);
            this.grpPnlGineral.Controls.Add(this.lblFirstName);
            this.grpPnlGineral.Controls.Add(this.tbUsrFnm);
            this.grpPnlGineral.Controls.Add(this.LabelX2);
            this.grpPnlGineral.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpPnlGineral.Location = new System.Drawing.Point(15, 121);
            this.grpPnlGineral.Name = "grpPnlGineral";
            this.grpPnlGineral.Size = new System.Drawing.Size(526, 145);
            // 
            // 
            // 
            this.grpPnlGineral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPnlGineral.Style.BackColorGradientAngle = 90;
            this.grpPnlGineral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPnlGineral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnlGineral.Style.BorderBottomWidth = 1;
            this.grpPnlGineral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPnlGineral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnlGineral.Style.BorderLeftWidth = 1;
            this.grpPnlGineral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnlGineral.Style.BorderRightWidth = 1;
            this.grpPnlGineral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnlGineral.Style.BorderTopWidth = 1;
            this.grpPnlGineral.Style.CornerDiameter = 4;
            this.grpPnlGineral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPnlGineral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPnlGineral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPnlGineral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpPnlGineral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPnlGineral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPnlGineral.TabIndex = 1;
            // 
            // pbModuleState
            // 
            this.pbModuleState.Location = new System.Drawing.Point(389, 78);
            this.pbModuleState.Name = "pbModuleState";
            this.pbModuleState.Size = new System.Drawing.Size(16, 16);
            this.pbModuleState.TabIndex = 16;
            this.pbModuleState.TabStop = false;
            // 
            // cbDefaultModule
            // 
            this.cbDefaultModule.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsUsersRow, "DefaultModuleId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbDefaultModule.DisplayMember = "Text";
            this.cbDefaultModule.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDefaultModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefaultModule.ForeColor = System.Drawing.Color.Black;
            this.cbDefaultModule.FormattingEnabled = true;
            this.cbDefaultModule.ItemHeight = 14;
            this.cbDefaultModule.Location = new System.Drawing.Point(134, 76);
            this.cbDefaultModule.Name = "cbDefaultModule";
            this.cbDefaultModule.Size = new System.Drawing.Size(249, 20);
            this.cbDefaultModule.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbDefaultModule.TabIndex = 2;
            // 
            // bsUsersRow
            // 
            this.bsUsersRow.DataSource = typeof(NormeLin.Base.Users.Users_Row);
            // 
            // lblDefaultModule
            // 
            this.lblDefaultModule.BackColor = System.Drawing.Color.Transparent;
            this.lblDefaultModule.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDefaultModule.Location = new System.Drawing.Point(11, 76);
            this.lblDefaultModule.Name = "lblDefaultModule";
            this.lblDefaultModule.Size = new System.Drawing.Size(121, 23);
            this.lblDefaultModule.TabIndex = 15;
            this.lblDefaultModule.Text = "Module par défaut";
            // 
            // tbUsrNam
            // 
            this.tbUsrNam.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbUsrNam.Border.Class = "TextBoxBorder";
            this.tbUsrNam.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbUsrNam.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUsersRow, "UsrNam", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbUsrNam.DisabledBackColor = System.Drawing.Color.White;
            this.tbUsrNam.ForeColor = System.Drawing.Color.Black;
            this.tbUsrNam.Location = new System.Drawing.Point(134, 19);
            this.tbUsrNam.Name = "tbUsrNam";
            this.tbUsrNam.Size = new System.Drawing.Size(249, 20);
            this.tbUsrNam.TabIndex = 0;
            // 
            // lblFirstName
            // 
            this.lblFirstName.BackColor = System.Drawing.Color.Transparent;
            this.lblFirstName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFirstName.Location = new System.Drawing.Point(11, 47);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(121, 23);
            this.lblFirstName.TabIndex = 14;
            this.lblFirstName.Text = "Prénom";
            // 
            // tbUsrFnm
            // 
            this.tbUsrFnm.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbUsrFnm.Border.Class = "TextBoxBorder";
            this.tbUsrFnm.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbUsrFnm.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUsersRow, "UsrFnm", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbUsrFnm.DisabledBackColor = System.Drawing.Color.White;
            this.tbUsrFnm.ForeColor = System.Drawing.Color.Black;
            this.tbUsrFnm.Location = new System.Drawing.Point(134, 48);
            this.tbUsrFnm.Name = "tbUsrFnm";
            this.tbUsrFnm.Size = new System.Drawing.Size(249, 20);
            this.tbUsrFnm.TabIndex = 1;
            // 
            // LabelX2
            // 
            this.LabelX2.BackColor = System.Drawing.Color.Transparent;
            this.LabelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX2.Location = new System.Drawing.Point(11, 18);
            this.LabelX2.Name = "LabelX2";
            this.LabelX2.Size = new System.Drawing.Size(121, 23);
            this.LabelX2.TabIndex = 12;
            this.LabelX2.Text = "Nom";
            // 
            // lblLogin
            // 
            this.lblLogin.BackColor = System.Drawing.Color.Transparent;
            this.lblLogin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLogin.Location = new System.Drawing.Point(11, 14);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(121, 23);
            this.lblLogin.TabIndex = 12;
            this.lblLogin.Text = "Login";
            // 
            // chbUsrMultiCpy
            // 
            this.chbUsrMultiCpy.BackColor = System.Drawing.Color.Transparent;
            this.chbUsrMultiCpy.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbUsrMultiCpy.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsUsersRow, "UsrMultiCpy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbUsrMultiCpy.Location = new System.Drawing.Point(374, 47);
            this.chbUsrMultiCpy.Name = "chbUsrMultiCpy";
            this.chbUsrMultiCpy.Size = new System.Drawing.Size(133, 23);
            this.chbUsrMultiCpy.TabIndex = 4;
            this.chbUsrMultiCpy.Tag = "Internet";
            this.chbUsrMultiCpy.Text = " Multi-poste";
            // 
            // tbUsrLog
            // 
            this.tbUsrLog.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbUsrLog.Border.Class = "TextBoxBorder";
            this.tbUsrLog.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbUsrLog.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbUsrLog.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUsersRow, "UsrLog", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbUsrLog.DisabledBackColor = System.Drawing.Color.White;
            this.tbUsrLog.ForeColor = System.Drawing.Color.Black;
            this.tbUsrLog.Location = new System.Drawing.Point(134, 17);
            this.tbUsrLog.Name = "tbUsrLog";
            this.tbUsrLog.Size = new System.Drawing.Size(156, 20);
            this.tbUsrLog.TabIndex = 0;
            // 
            // chbUsrAct
            // 
            this.chbUsrAct.BackColor = System.Drawing.Color.Transparent;
            this.chbUsrAct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbUsrAct.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsUsersRow, "UsrAct", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbUsrAct.Location = new System.Drawing.Point(374, 17);
            this.chbUsrAct.Name = "chbUsrAct";
            this.chbUsrAct.Size = new System.Drawing.Size(133, 23);
            this.chbUsrAct.TabIndex = 3;
            this.chbUsrAct.Tag = "Internet";
            this.chbUsrAct.Text = "Actif";
            // 
            // lblPassword
            // 
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPassword.Location = new System.Drawing.Point(11, 47);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(121, 23);
            this.lblPassword.TabIndex = 14;
            this.lblPassword.Text = "Mot de passe";
            // 
            // tbUsrPwd
            // 
            this.tbUsrPwd.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbUsrPwd.Border.Class = "TextBoxBorder";
            this.tbUsrPwd.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbUsrPwd.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUsersRow, "UsrPwd", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbUsrPwd.DisabledBackColor = System.Drawing.Color.White;
            this.tbUsrPwd.Enabled = false;
            this.tbUsrPwd.ForeColor = System.Drawing.Color.Black;
            this.tbUsrPwd.Location = new System.Drawing.Point(134, 47);
            this.tbUsrPwd.Name = "tbUsrPwd";
            this.tbUsrPwd.Size = new System.Drawing.Size(156, 20);
            this.tbUsrPwd.TabIndex = 1;
            this.tbUsrPwd.UseSystemPasswordChar = true;
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = false;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(910, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 0;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiUserGroup);
            this.tsGeneral.Tabs.Add(this.tiDomain);
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.tsp0;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Utilisateur";
            // 
            // tsp0
            // 
            this.tsp0.CanvasColor = System.Drawing.SystemColors.Control;
            this.tsp0.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tsp0.Controls.Add(this.panelEx3);
            this.tsp0.Controls.Add(this.grpPnlGineral);
            this.tsp0.DisabledBackColor = System.Drawing.Color.Empty;
            this.tsp0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsp0.Location = new System.Drawing.Point(20, 47);
            this.tsp0.Name = "tsp0";
            this.tsp0.Size = new System.Drawing.Size(910, 325);
            this.tsp0.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.tsp0.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.tsp0.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tsp0.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.tsp0.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tsp0.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.tsp0.Style.GradientAngle = 90;
            this.tsp0.TabIndex = 1;
            // 
            // panelEx3
            // 
            this.panelEx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx3.Controls.Add(this.lblLogin);
            this.panelEx3.Controls.Add(this.chbUsrMultiCpy);
            this.panelEx3.Controls.Add(this.tbUsrLog);
            this.panelEx3.Controls.Add(this.chbUsrAct);
            this.panelEx3.Controls.Add(this.btnReinitPwd);
            this.panelEx3.Controls.Add(this.lblPassword);
            this.panelEx3.Controls.Add(this.tbUsrPwd);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Location = new System.Drawing.Point(15, 16);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(526, 91);
            // 
            // 
            // 
            this.panelEx3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx3.Style.BackColorGradientAngle = 90;
            this.panelEx3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelEx3.Style.BorderBottomWidth = 1;
            this.panelEx3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelEx3.Style.BorderLeftWidth = 1;
            this.panelEx3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelEx3.Style.BorderRightWidth = 1;
            this.panelEx3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelEx3.Style.BorderTopWidth = 1;
            this.panelEx3.Style.CornerDiameter = 4;
            this.panelEx3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelEx3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.panelEx3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.panelEx3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.panelEx3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelEx3.TabIndex = 0;
            // 
            // btnReinitPwd
            // 
            this.btnReinitPwd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnReinitPwd.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnReinitPwd.Image = global::Jalvavel.Forms.Base.Properties.Resources.refresh;
            this.btnReinitPwd.Location = new System.Drawing.Point(297, 46);
            this.btnReinitPwd.Name = "btnReinitPwd";
            this.btnReinitPwd.Size = new System.Drawing.Size(31, 23);
            this.btnReinitPwd.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnReinitPwd.TabIndex = 2;
            this.btnReinitPwd.Tooltip = "Réinitialiser le mot de passe";
            // 
            // tiUserGroup
            // 
            this.tiUserGroup.AttachedControl = this.tsp1;
            this.tiUserGroup.Name = "tiUserGroup";
            this.tiUserGroup.Text = "Groupes";
            // 
            // tsp5
            // 
            this.tsp5.CanvasColor = System.Drawing.SystemColors.Control;
            this.tsp5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tsp5.Controls.Add(this.groupPanel1);
            this.tsp5.DisabledBackColor = System.Drawing.Color.Empty;
            this.tsp5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsp5.Location = new System.Drawing.Point(20, 47);
            this.tsp5.Name = "tsp5";
            this.tsp5.Size = new System.Drawing.Size(910, 325);
            this.tsp5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.tsp5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.tsp5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tsp5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.tsp5.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tsp5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.tsp5.Style.GradientAngle = 90;
            this.tsp5.TabIndex = 9;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.tbDomainName);
            this.groupPanel1.Controls.Add(this.tbDomainUserLogin);
            this.groupPanel1.Controls.Add(this.tbDomainUserDescription);
            this.groupPanel1.Controls.Add(this.lblDomainDescription);
            this.groupPanel1.Controls.Add(this.tbDomainUserFirstName);
            this.groupPanel1.Controls.Add(this.lblDomainFirstName);
            this.groupPanel1.Controls.Add(this.tbDomainUserName);
            this.groupPanel1.Controls.Add(this.lblDomainName);
            this.groupPanel1.Controls.Add(this.lblDomainLoginName);
            this.groupPanel1.Controls.Add(this.lblDomainLogin);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(15, 16);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(638, 185);
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 3;
            // 
            // tsp1
            // 
            this.tsp1.CanvasColor = System.Drawing.SystemColors.Control;
            this.tsp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tsp1.Controls.Add(this.groupPanel2);
            this.tsp1.DisabledBackColor = System.Drawing.Color.Empty;
            this.tsp1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsp1.Location = new System.Drawing.Point(20, 47);
            this.tsp1.Name = "tsp1";
            this.tsp1.Size = new System.Drawing.Size(910, 325);
            this.tsp1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.tsp1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.tsp1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tsp1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.tsp1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tsp1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.tsp1.Style.GradientAngle = 90;
            this.tsp1.TabIndex = 8;
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.tsp4);
            this.groupPanel2.Controls.Add(this.tsp3);
            this.groupPanel2.Controls.Add(this.btnAddGrp);
            this.groupPanel2.Controls.Add(this.btnRemoveGrp);
            this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel2.Location = new System.Drawing.Point(15, 15);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(644, 300);
            // 
            // 
            // 
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 10;
            // 
            // tsp4
            // 
            this.tsp4.CanvasColor = System.Drawing.SystemColors.Control;
            this.tsp4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tsp4.Controls.Add(this.lvGroupForUser);
            this.tsp4.DisabledBackColor = System.Drawing.Color.Empty;
            this.tsp4.Location = new System.Drawing.Point(352, 38);
            this.tsp4.Name = "tsp4";
            this.tsp4.Padding = new System.Windows.Forms.Padding(1);
            this.tsp4.Size = new System.Drawing.Size(272, 242);
            this.tsp4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.tsp4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.tsp4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tsp4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.tsp4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.tsp4.Style.GradientAngle = 90;
            this.tsp4.TabIndex = 13;
            // 
            // lvGroupForUser
            // 
            this.lvGroupForUser.AllowDrop = true;
            this.lvGroupForUser.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lvGroupForUser.Border.Class = "ListViewBorder";
            this.lvGroupForUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvGroupForUser.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvGroupForUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvGroupForUser.ForeColor = System.Drawing.Color.Black;
            this.lvGroupForUser.HideSelection = false;
            this.lvGroupForUser.Location = new System.Drawing.Point(1, 1);
            this.lvGroupForUser.Name = "lvGroupForUser";
            this.lvGroupForUser.Size = new System.Drawing.Size(270, 240);
            this.lvGroupForUser.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvGroupForUser.TabIndex = 5;
            this.lvGroupForUser.TileSize = new System.Drawing.Size(270, 16);
            this.lvGroupForUser.UseCompatibleStateImageBehavior = false;
            this.lvGroupForUser.View = System.Windows.Forms.View.Tile;
            // 
            // tsp3
            // 
            this.tsp3.CanvasColor = System.Drawing.SystemColors.Control;
            this.tsp3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tsp3.Controls.Add(this.tsp2);
            this.tsp3.Controls.Add(this.bar2);
            this.tsp3.DisabledBackColor = System.Drawing.Color.Empty;
            this.tsp3.Location = new System.Drawing.Point(11, 12);
            this.tsp3.Name = "tsp3";
            this.tsp3.Padding = new System.Windows.Forms.Padding(1);
            this.tsp3.Size = new System.Drawing.Size(272, 268);
            this.tsp3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.tsp3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.tsp3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tsp3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.tsp3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.tsp3.Style.GradientAngle = 90;
            this.tsp3.TabIndex = 12;
            // 
            // bar2
            // 
            this.bar2.BackColor = System.Drawing.Color.Transparent;
            this.bar2.CanAutoHide = false;
            this.bar2.CanReorderTabs = false;
            this.bar2.Controls.Add(this.LabelX1);
            this.bar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bar2.IsMaximized = false;
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem1,
            this.btnCreGrpUtl});
            this.bar2.Location = new System.Drawing.Point(1, 1);
            this.bar2.Name = "bar2";
            this.bar2.RoundCorners = false;
            this.bar2.Size = new System.Drawing.Size(270, 27);
            this.bar2.Stretch = true;
            this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar2.TabIndex = 11;
            this.bar2.TabStop = false;
            // 
            // LabelX1
            // 
            this.LabelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX1.Location = new System.Drawing.Point(3, 3);
            this.LabelX1.Name = "LabelX1";
            this.LabelX1.Size = new System.Drawing.Size(143, 20);
            this.LabelX1.TabIndex = 0;
            this.LabelX1.Text = "Groupes";
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = false;
            this.controlContainerItem1.Control = this.LabelX1;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // btnCreGrpUtl
            // 
            this.btnCreGrpUtl.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnCreGrpUtl.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCreGrpUtl.Icon")));
            this.btnCreGrpUtl.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCreGrpUtl.Name = "btnCreGrpUtl";
            // 
            // tsp2
            // 
            this.tsp2.CanvasColor = System.Drawing.SystemColors.Control;
            this.tsp2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tsp2.Controls.Add(this.lvGroup);
            this.tsp2.DisabledBackColor = System.Drawing.Color.Empty;
            this.tsp2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsp2.Location = new System.Drawing.Point(1, 28);
            this.tsp2.Name = "tsp2";
            this.tsp2.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tsp2.Size = new System.Drawing.Size(270, 239);
            this.tsp2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.tsp2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.tsp2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tsp2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.tsp2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.tsp2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.tsp2.Style.GradientAngle = 90;
            this.tsp2.TabIndex = 13;
            // 
            // lvGroup
            // 
            this.lvGroup.AllowDrop = true;
            this.lvGroup.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lvGroup.Border.Class = "ListViewBorder";
            this.lvGroup.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvGroup.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvGroup.ForeColor = System.Drawing.Color.Black;
            this.lvGroup.HideSelection = false;
            this.lvGroup.Location = new System.Drawing.Point(0, 1);
            this.lvGroup.Name = "lvGroup";
            this.lvGroup.Size = new System.Drawing.Size(270, 238);
            this.lvGroup.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvGroup.TabIndex = 12;
            this.lvGroup.TileSize = new System.Drawing.Size(270, 16);
            this.lvGroup.UseCompatibleStateImageBehavior = false;
            this.lvGroup.View = System.Windows.Forms.View.Tile;
            // 
            // btnAddGrp
            // 
            this.btnAddGrp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddGrp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAddGrp.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnAddGrp.Image = ((System.Drawing.Image)(resources.GetObject("btnAddGrp.Image")));
            this.btnAddGrp.Location = new System.Drawing.Point(294, 95);
            this.btnAddGrp.Name = "btnAddGrp";
            this.btnAddGrp.Size = new System.Drawing.Size(45, 45);
            this.btnAddGrp.TabIndex = 8;
            this.btnAddGrp.TabStop = false;
            // 
            // btnRemoveGrp
            // 
            this.btnRemoveGrp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemoveGrp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRemoveGrp.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnRemoveGrp.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveGrp.Image")));
            this.btnRemoveGrp.Location = new System.Drawing.Point(294, 177);
            this.btnRemoveGrp.Name = "btnRemoveGrp";
            this.btnRemoveGrp.Size = new System.Drawing.Size(45, 45);
            this.btnRemoveGrp.TabIndex = 9;
            this.btnRemoveGrp.TabStop = false;
            // 
            // tiDomain
            // 
            this.tiDomain.AttachedControl = this.tsp5;
            this.tiDomain.Name = "tiDomain";
            this.tiDomain.Text = "Active dir.";
            // 
            // tbDomainName
            // 
            this.tbDomainName.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbDomainName.Border.Class = "TextBoxBorder";
            this.tbDomainName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDomainName.DisabledBackColor = System.Drawing.Color.White;
            this.tbDomainName.ForeColor = System.Drawing.Color.Black;
            this.tbDomainName.Location = new System.Drawing.Point(134, 17);
            this.tbDomainName.Name = "tbDomainName";
            this.tbDomainName.ReadOnly = true;
            this.tbDomainName.Size = new System.Drawing.Size(256, 20);
            this.tbDomainName.TabIndex = 0;
            // 
            // tbDomainUserLogin
            // 
            this.tbDomainUserLogin.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbDomainUserLogin.Border.Class = "TextBoxBorder";
            this.tbDomainUserLogin.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDomainUserLogin.DisabledBackColor = System.Drawing.Color.White;
            this.tbDomainUserLogin.ForeColor = System.Drawing.Color.Black;
            this.tbDomainUserLogin.Location = new System.Drawing.Point(134, 48);
            this.tbDomainUserLogin.Name = "tbDomainUserLogin";
            this.tbDomainUserLogin.ReadOnly = true;
            this.tbDomainUserLogin.Size = new System.Drawing.Size(256, 20);
            this.tbDomainUserLogin.TabIndex = 1;
            // 
            // tbDomainUserDescription
            // 
            this.tbDomainUserDescription.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbDomainUserDescription.Border.Class = "TextBoxBorder";
            this.tbDomainUserDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDomainUserDescription.DisabledBackColor = System.Drawing.Color.White;
            this.tbDomainUserDescription.ForeColor = System.Drawing.Color.Black;
            this.tbDomainUserDescription.Location = new System.Drawing.Point(134, 141);
            this.tbDomainUserDescription.Name = "tbDomainUserDescription";
            this.tbDomainUserDescription.ReadOnly = true;
            this.tbDomainUserDescription.Size = new System.Drawing.Size(486, 20);
            this.tbDomainUserDescription.TabIndex = 4;
            // 
            // lblDomainDescription
            // 
            this.lblDomainDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDomainDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDomainDescription.Location = new System.Drawing.Point(11, 138);
            this.lblDomainDescription.Name = "lblDomainDescription";
            this.lblDomainDescription.Size = new System.Drawing.Size(121, 23);
            this.lblDomainDescription.TabIndex = 20;
            this.lblDomainDescription.Text = "Description";
            // 
            // tbDomainUserFirstName
            // 
            this.tbDomainUserFirstName.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbDomainUserFirstName.Border.Class = "TextBoxBorder";
            this.tbDomainUserFirstName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDomainUserFirstName.DisabledBackColor = System.Drawing.Color.White;
            this.tbDomainUserFirstName.ForeColor = System.Drawing.Color.Black;
            this.tbDomainUserFirstName.Location = new System.Drawing.Point(134, 110);
            this.tbDomainUserFirstName.Name = "tbDomainUserFirstName";
            this.tbDomainUserFirstName.ReadOnly = true;
            this.tbDomainUserFirstName.Size = new System.Drawing.Size(256, 20);
            this.tbDomainUserFirstName.TabIndex = 3;
            // 
            // lblDomainFirstName
            // 
            this.lblDomainFirstName.BackColor = System.Drawing.Color.Transparent;
            this.lblDomainFirstName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDomainFirstName.Location = new System.Drawing.Point(11, 107);
            this.lblDomainFirstName.Name = "lblDomainFirstName";
            this.lblDomainFirstName.Size = new System.Drawing.Size(121, 23);
            this.lblDomainFirstName.TabIndex = 18;
            this.lblDomainFirstName.Text = "Prénom";
            // 
            // tbDomainUserName
            // 
            this.tbDomainUserName.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbDomainUserName.Border.Class = "TextBoxBorder";
            this.tbDomainUserName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDomainUserName.DisabledBackColor = System.Drawing.Color.White;
            this.tbDomainUserName.ForeColor = System.Drawing.Color.Black;
            this.tbDomainUserName.Location = new System.Drawing.Point(134, 79);
            this.tbDomainUserName.Name = "tbDomainUserName";
            this.tbDomainUserName.ReadOnly = true;
            this.tbDomainUserName.Size = new System.Drawing.Size(256, 20);
            this.tbDomainUserName.TabIndex = 2;
            // 
            // lblDomainName
            // 
            this.lblDomainName.BackColor = System.Drawing.Color.Transparent;
            this.lblDomainName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDomainName.Location = new System.Drawing.Point(11, 76);
            this.lblDomainName.Name = "lblDomainName";
            this.lblDomainName.Size = new System.Drawing.Size(121, 23);
            this.lblDomainName.TabIndex = 16;
            this.lblDomainName.Text = "Nom";
            // 
            // lblDomainLoginName
            // 
            this.lblDomainLoginName.BackColor = System.Drawing.Color.Transparent;
            this.lblDomainLoginName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDomainLoginName.Location = new System.Drawing.Point(11, 14);
            this.lblDomainLoginName.Name = "lblDomainLoginName";
            this.lblDomainLoginName.Size = new System.Drawing.Size(121, 23);
            this.lblDomainLoginName.TabIndex = 12;
            this.lblDomainLoginName.Text = "Active dir.";
            // 
            // lblDomainLogin
            // 
            this.lblDomainLogin.BackColor = System.Drawing.Color.Transparent;
            this.lblDomainLogin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDomainLogin.Location = new System.Drawing.Point(11, 45);
            this.lblDomainLogin.Name = "lblDomainLogin";
            this.lblDomainLogin.Size = new System.Drawing.Size(121, 23);
            this.lblDomainLogin.TabIndex = 14;
            this.lblDomainLogin.Text = "Login";
            // 
            // ilModuleState
            // 
            this.ilModuleState.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilModuleState.ImageStream")));
            this.ilModuleState.TransparentColor = System.Drawing.Color.Transparent;
            this.ilModuleState.Images.SetKeyName(0, "valid.png");
            this.ilModuleState.Images.SetKeyName(1, "invalid.png");
            // 
            // FormUsers
            // 
            this.ActiveKey2 = false;
            this.HelpId = 77;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Login";
            this.MinimumSize = new System.Drawing.Size(950, 465);
            this.Name = "FormUsers";
            this.Size = new System.Drawing.Size(950, 465);
            this.Titre = "Nom";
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
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.grpPnlGineral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUsersRow)).EndInit();
            this.tsp0.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.tsp1.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.tsp4.ResumeLayout(false);
            this.tsp3.ResumeLayout(false);
            this.tsp2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            this.bar2.ResumeLayout(false);
            this.tsp5.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
