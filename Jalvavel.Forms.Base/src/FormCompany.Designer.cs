using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using NormeLin.Base.Address;
using NormeLin.Base.Company;
using NormeLin.Base.Equivalence;
using Jalvavel.Forms.Base.Properties;
using Jalvavel.Forms.Data;
namespace Jalvavel.Forms.Base

{
    [DesignTimeVisible(visible: false)]
    public sealed class FormCompany : FormStandard
    {
        IContainer components;

        internal BindingSource bsCompany_Row;

        internal SPTextBox tbCpyId1;

        CheckBoxX cbStock;

        LabelX lblCpyId2;

        internal SPTextBox tbCpyId2;

        LabelX lblCpyId1;

        GroupPanel gpRef;

        internal SPTextBox tbCpyCod;

        internal SPTextBox tbCompany;

        LabelX lblDescription;

        LabelX lblCpyCod;

        internal SPTextBox tbDescription;

        LabelX lblCompany;

        PanelEx panel1;

        internal TabStrip tsGeneral;

        internal TabItem tiGeneral;

        internal TabItem tiMaterialUpgrade;

        PanelEx panel4;

        internal EquivalenceEditor materialUpgradeEditor;

        PanelEx panel5;

        internal EquivalenceEditor profileUpgradeEditor;

        internal TabItem tiProfileUpgrade;

        internal ButtonX btnProfileCopyTo;

        internal ButtonX btnMaterialCopyTo;

        internal DBSearchTextBox dbstbSchedule;

        internal LabelX lblSchedule;

        PanelEx panel6;

        TabItem tabItem1;

        internal ImageSelector isLogo;

        PanelEx panel11;

        GroupPanel groupPanel2;

        internal SPTextBox tbAteNum;

        internal SPTextBox tbCertNum;

        LabelX lblAteNum;

        internal SPTextBox tbOrgNumId;

        LabelX labelX6;

        LabelX labelX5;

        LabelX labelX4;

        internal TabItem tiCeMarking;

        PictureBox pictureBox1;

        PanelEx panel12;

        internal SPTextBox tbCeMarkDate;

        internal BindingSource bsAddress_Row;

        internal ElnoRa.Data.SP_Address spAddress;

        internal LabelX lblStock;

        public FormCompany()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                {
                    components.Dispose();
                }

            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCompany));
            components = new Container();
            tbCpyId1 = new SPTextBox();
            bsCompany_Row = new BindingSource(components);
            cbStock = new CheckBoxX();
            lblCpyId2 = new LabelX();
            tbCpyId2 = new SPTextBox();
            lblCpyId1 = new LabelX();
            gpRef = new GroupPanel();
            dbstbSchedule = new DBSearchTextBox();
            lblSchedule = new LabelX();
            tbCpyCod = new SPTextBox();
            tbCompany = new SPTextBox();
            lblDescription = new LabelX();
            lblCpyCod = new LabelX();
            tbDescription = new SPTextBox();
            lblCompany = new LabelX();
            tsGeneral = new TabStrip();
            tabItem1 = new TabItem(components);
            panel11 = new PanelEx();
            spAddress = new SP_Address();
            bsAddress_Row = new BindingSource(components);
            tiGeneral = new TabItem(components);
            panel1 = new PanelEx();
            isLogo = new ImageSelector();
            tiMaterialUpgrade = new TabItem(components);
            panel4 = new PanelEx();
            btnMaterialCopyTo = new ButtonX();
            materialUpgradeEditor = new EquivalenceEditor();
            tiProfileUpgrade = new TabItem(components);
            panel5 = new PanelEx();
            btnProfileCopyTo = new ButtonX();
            profileUpgradeEditor = new EquivalenceEditor();
            tiCeMarking = new TabItem(components);
            panel12 = new PanelEx();
            panel6 = new PanelEx();
            pictureBox1 = new PictureBox();
            groupPanel2 = new GroupPanel();
            tbCeMarkDate = new SPTextBox();
            tbAteNum = new SPTextBox();
            tbCertNum = new SPTextBox();
            lblAteNum = new LabelX();
            tbOrgNumId = new SPTextBox();
            labelX6 = new LabelX();
            labelX5 = new LabelX();
            labelX4 = new LabelX();
            lblStock = new LabelX();
            ((ISupportInitialize)tsButtonBar).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)errorProviderForm).BeginInit();
            ((ISupportInitialize)bsCompany_Row).BeginInit();
            gpRef.SuspendLayout();
            panel11.SuspendLayout();
            ((ISupportInitialize)bsAddress_Row).BeginInit();
            panel1.SuspendLayout();
            panel4.SuspendLayout();
            panel5.SuspendLayout();
            panel12.SuspendLayout();
            panel6.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            groupPanel2.SuspendLayout();
            SuspendLayout();
            // toolBarDockSiteBottom
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(781, 0);
            // toolBarDockSiteTop
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(781, 0);
            // toolBarDockSiteRight
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(781, 0);
            // dockSiteRight
            this.dockSiteRight.Location = new System.Drawing.Point(781, 0);
            // dockSiteTop
            this.dockSiteTop.Size = new System.Drawing.Size(781, 0);
            // dockSiteBottom
            this.dockSiteBottom.Size = new System.Drawing.Size(781, 0);
            // tsButtonBar
            tsButtonBar.Size = new System.Drawing.Size(781, 43);
            // pnlRecherche
            this.pnlRecherche.Size = new System.Drawing.Size(781, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.panel12);
            this.pnlPrincipal.Controls.Add(this.panel11);
            this.pnlPrincipal.Controls.Add(this.panel5);
            this.pnlPrincipal.Controls.Add(this.panel4);
            this.pnlPrincipal.Controls.Add(this.panel1);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(781, 315);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // lblCle0
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Location = new System.Drawing.Point(4, 3);
            this.lblCle0.TabIndex = 1;
            this.lblCle0.Text = "Entreprise";
            // lblCle1
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // ecCle0
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "CpyCod";
            this.ecCle0.ChampCle = "CpyId";
            this.ecCle0.Table = "Company";
            this.ecCle0.Titre = "Entreprises";
            // tbCpyId1
            this.tbCpyId1.Border.Class = "TextBoxBorder";
            this.tbCpyId1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCpyId1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCompany_Row, "CpyId1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCpyId1.DisabledBackColor = System.Drawing.Color.White;
            this.tbCpyId1.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCpyId1.FocusHighlightEnabled = true;
            this.tbCpyId1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCpyId1.Location = new System.Drawing.Point(146, 99);
            this.tbCpyId1.Name = "tbCpyId1";
            this.tbCpyId1.Size = new System.Drawing.Size(209, 20);
            this.tbCpyId1.TabIndex = 7;
            // bsCompany_Row
            this.bsCompany_Row.DataSource = typeof(NormeLin.Base.Company.Company_Row);
            // cbStock
            this.cbStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbStock.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsCompany_Row, "CpyStock", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbStock.Location = new System.Drawing.Point(146, 181);
            this.cbStock.Name = "cbStock";
            this.cbStock.Size = new System.Drawing.Size(209, 23);
            this.cbStock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbStock.TabIndex = 12;
            // lblCpyId2
            this.lblCpyId2.BackColor = System.Drawing.Color.Transparent;
            this.lblCpyId2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCpyId2.Location = new System.Drawing.Point(11, 125);
            this.lblCpyId2.Name = "lblCpyId2";
            this.lblCpyId2.Size = new System.Drawing.Size(121, 23);
            this.lblCpyId2.TabIndex = 8;
            this.lblCpyId2.Text = "N° entreprise";
            // tbCpyId2
            this.tbCpyId2.Border.Class = "TextBoxBorder";
            this.tbCpyId2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCpyId2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCompany_Row, "CpyId2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCpyId2.DisabledBackColor = System.Drawing.Color.White;
            this.tbCpyId2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCpyId2.FocusHighlightEnabled = true;
            this.tbCpyId2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCpyId2.Location = new System.Drawing.Point(146, 128);
            this.tbCpyId2.Name = "tbCpyId2";
            this.tbCpyId2.Size = new System.Drawing.Size(209, 20);
            this.tbCpyId2.TabIndex = 9;
            // lblCpyId1
            this.lblCpyId1.BackColor = System.Drawing.Color.Transparent;
            this.lblCpyId1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCpyId1.Location = new System.Drawing.Point(11, 96);
            this.lblCpyId1.Name = "lblCpyId1";
            this.lblCpyId1.Size = new System.Drawing.Size(121, 23);
            this.lblCpyId1.TabIndex = 6;
            this.lblCpyId1.Text = "N° entreprise";
            // gpRef
            this.gpRef.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gpRef.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRef.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpRef.Controls.Add(this.lblStock);
            this.gpRef.Controls.Add(this.cbStock);
            this.gpRef.Controls.Add(this.lblCpyId2);
            this.gpRef.Controls.Add(this.tbCpyId1);
            this.gpRef.Controls.Add(this.tbCpyId2);
            this.gpRef.Controls.Add(this.dbstbSchedule);
            this.gpRef.Controls.Add(this.lblSchedule);
            this.gpRef.Controls.Add(this.tbCpyCod);
            this.gpRef.Controls.Add(this.lblCpyId1);
            this.gpRef.Controls.Add(this.tbCompany);
            this.gpRef.Controls.Add(this.lblDescription);
            this.gpRef.Controls.Add(this.lblCpyCod);
            this.gpRef.Controls.Add(this.tbDescription);
            this.gpRef.Controls.Add(this.lblCompany);
            this.gpRef.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpRef.Location = new System.Drawing.Point(20, 20);
            this.gpRef.Name = "gpRef";
            this.gpRef.Size = new System.Drawing.Size(400, 215);
            this.gpRef.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRef.Style.BackColorGradientAngle = 90;
            this.gpRef.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRef.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRef.Style.BorderBottomWidth = 1;
            this.gpRef.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRef.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRef.Style.BorderLeftWidth = 1;
            this.gpRef.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRef.Style.BorderRightWidth = 1;
            this.gpRef.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRef.Style.BorderTopWidth = 1;
            this.gpRef.Style.CornerDiameter = 4;
            this.gpRef.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRef.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpRef.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpRef.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpRef.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpRef.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpRef.TabIndex = 0;
            // dbstbSchedule
            this.dbstbSchedule.AffichageIcone = true;
            this.dbstbSchedule.AllowDBNull = true;
            this.dbstbSchedule.AllowManualBackColor = false;
            this.dbstbSchedule.AutoCreation = false;
            this.dbstbSchedule.AutomaticSort = true;
            this.dbstbSchedule.bConfirmeCreation = true;
            this.dbstbSchedule.Champ = "CpyIdScheduleDescription";
            this.dbstbSchedule.ChampCle = "CpyIdSchedule";
            this.dbstbSchedule.ChampDefaultSort = null;
            this.dbstbSchedule.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCompany_Row, "CpyIdSchedule", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbSchedule.ForbiddenChar = null;
            this.dbstbSchedule.GetValRequete = false;
            this.dbstbSchedule.HasEmptyRow = true;
            this.dbstbSchedule.Location = new System.Drawing.Point(146, 158);
            this.dbstbSchedule.MandatoryField = false;
            this.dbstbSchedule.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbSchedule.MaxLength = 32767;
            this.dbstbSchedule.ModeRequete = true;
            this.dbstbSchedule.Name = "dbstbSchedule";
            this.dbstbSchedule.ReadOnly = false;
            this.dbstbSchedule.Requete = null;
            this.dbstbSchedule.SelectionLength = 0;
            this.dbstbSchedule.SelectionStart = 0;
            this.dbstbSchedule.SelectProfileAuto = false;
            this.dbstbSchedule.Size = new System.Drawing.Size(209, 20);
            this.dbstbSchedule.TabIndex = 11;
            this.dbstbSchedule.Table = "Schedule";
            this.dbstbSchedule.Titre = "Planning de fabrication";
            // lblSchedule
            this.lblSchedule.BackColor = System.Drawing.Color.Transparent;
            this.lblSchedule.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSchedule.Location = new System.Drawing.Point(11, 155);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Size = new System.Drawing.Size(121, 23);
            this.lblSchedule.TabIndex = 10;
            this.lblSchedule.Text = "<div align=\"right\">" + "Planning de fabrication" + ":</div>";
            // tbCpyCod
            this.tbCpyCod.Border.Class = "TextBoxBorder";
            this.tbCpyCod.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCpyCod.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCpyCod.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCompany_Row, "CpyCod", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCpyCod.DisabledBackColor = System.Drawing.Color.White;
            this.tbCpyCod.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCpyCod.FocusHighlightEnabled = true;
            this.tbCpyCod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCpyCod.Location = new System.Drawing.Point(146, 70);
            this.tbCpyCod.Name = "tbCpyCod";
            this.tbCpyCod.Size = new System.Drawing.Size(209, 20);
            this.tbCpyCod.TabIndex = 5;
            // tbCompany
            this.tbCompany.Border.Class = "TextBoxBorder";
            this.tbCompany.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCompany.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCompany.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCompany_Row, "CpyCod", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCompany.DisabledBackColor = System.Drawing.Color.White;
            this.tbCompany.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCompany.FocusHighlightEnabled = true;
            this.tbCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCompany.Location = new System.Drawing.Point(146, 11);
            this.tbCompany.Name = "tbCompany";
            this.tbCompany.Size = new System.Drawing.Size(209, 20);
            this.tbCompany.TabIndex = 1;
            // lblDescription
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new System.Drawing.Point(11, 40);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(121, 23);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description";
            // lblCpyCod
            this.lblCpyCod.BackColor = System.Drawing.Color.Transparent;
            this.lblCpyCod.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCpyCod.Location = new System.Drawing.Point(11, 67);
            this.lblCpyCod.Name = "lblCpyCod";
            this.lblCpyCod.Size = new System.Drawing.Size(121, 23);
            this.lblCpyCod.TabIndex = 4;
            this.lblCpyCod.Text = "Code";
            // tbDescription
            this.tbDescription.Border.Class = "TextBoxBorder";
            this.tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCompany_Row, "CpyDescription", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDescription.DisabledBackColor = System.Drawing.Color.White;
            this.tbDescription.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDescription.FocusHighlightEnabled = true;
            this.tbDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDescription.Location = new System.Drawing.Point(146, 40);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(209, 20);
            this.tbDescription.TabIndex = 3;
            // lblCompany
            this.lblCompany.BackColor = System.Drawing.Color.Transparent;
            this.lblCompany.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCompany.Location = new System.Drawing.Point(11, 8);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(121, 23);
            this.lblCompany.TabIndex = 0;
            this.lblCompany.Text = "Entreprise";
            // tsGeneral
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(741, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsGeneral.TabIndex = 0;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.SingleLineFit;
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tabItem1);
            this.tsGeneral.Tabs.Add(this.tiMaterialUpgrade);
            this.tsGeneral.Tabs.Add(this.tiProfileUpgrade);
            this.tsGeneral.Tabs.Add(this.tiCeMarking);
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
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            // tabItem1
            this.tabItem1.AttachedControl = this.panel11;
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "Adresse";
            // panel11
            this.panel11.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel11.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel11.Controls.Add(this.spAddress);
            this.panel11.DisabledBackColor = System.Drawing.Color.Empty;
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(20, 47);
            this.panel11.Name = "panel11";
            this.panel11.Padding = new System.Windows.Forms.Padding(20);
            this.panel11.Size = new System.Drawing.Size(741, 248);
            this.panel11.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel11.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel11.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel11.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel11.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.panel11.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel11.Style.GradientAngle = 90;
            this.panel11.TabIndex = 2;
            // spAddress
            this.spAddress.AddressType = 0;
            this.spAddress.DataBindings.Add(new System.Windows.Forms.Binding("Designation", this.bsAddress_Row, "AdrDesignation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spAddress.DataBindings.Add(new System.Windows.Forms.Binding("Street", this.bsAddress_Row, "AdrStreet", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spAddress.DataBindings.Add(new System.Windows.Forms.Binding("Complement", this.bsAddress_Row, "AdrComplement", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spAddress.DataBindings.Add(new System.Windows.Forms.Binding("ZipCode", this.bsAddress_Row, "AdrZipCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spAddress.DataBindings.Add(new System.Windows.Forms.Binding("City", this.bsAddress_Row, "AdrCity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spAddress.DataBindings.Add(new System.Windows.Forms.Binding("Country", this.bsAddress_Row, "AdrCountry", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spAddress.DataBindings.Add(new System.Windows.Forms.Binding("Phone", this.bsAddress_Row, "AdrPhone", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spAddress.DataBindings.Add(new System.Windows.Forms.Binding("Fax", this.bsAddress_Row, "AdrFax", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spAddress.DataBindings.Add(new System.Windows.Forms.Binding("Email", this.bsAddress_Row, "AdrEmail", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spAddress.DataBindings.Add(new System.Windows.Forms.Binding("WebSite", this.bsAddress_Row, "AdrWebSite", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spAddress.DataBindings.Add(new System.Windows.Forms.Binding("Contact", this.bsAddress_Row, "AdrContact", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spAddress.Location = new System.Drawing.Point(20, 6);
            this.spAddress.MinimumSize = new System.Drawing.Size(274, 221);
            this.spAddress.Name = "spAddress";
            this.spAddress.ShowAddressType = false;
            this.spAddress.Size = new System.Drawing.Size(698, 221);
            this.spAddress.TabIndex = 36;
            // bsAddress_Row
            this.bsAddress_Row.DataSource = typeof(NormeLin.Base.Address.Address_Row);
            // tiGeneral
            this.tiGeneral.AttachedControl = this.panel1;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // panel1
            this.panel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel1.Controls.Add(this.isLogo);
            this.panel1.Controls.Add(this.gpRef);
            this.panel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(20, 47);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(20);
            this.panel1.Size = new System.Drawing.Size(741, 248);
            this.panel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.panel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel1.Style.GradientAngle = 90;
            this.panel1.TabIndex = 1;
            // isLogo
            this.isLogo.DataBindings.Add(new System.Windows.Forms.Binding("Image", this.bsCompany_Row, "CpyLogo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.isLogo.Image = ((System.Drawing.Image)(resources.GetObject("isLogo.Image")));
            this.isLogo.Location = new System.Drawing.Point(440, 20);
            this.isLogo.MinimumSize = new System.Drawing.Size(190, 120);
            this.isLogo.Name = "isLogo";
            this.isLogo.Size = new System.Drawing.Size(240, 215);
            this.isLogo.SquareMask = false;
            this.isLogo.TabIndex = 1;
            this.isLogo.Title = "Logo de l\'entreprise";
            // tiMaterialUpgrade
            this.tiMaterialUpgrade.AttachedControl = this.panel4;
            this.tiMaterialUpgrade.Name = "tiMaterialUpgrade";
            this.tiMaterialUpgrade.Text = "Evolution des matériaux";
            this.tiMaterialUpgrade.Visible = false;
            // panel4
            this.panel4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel4.Controls.Add(this.btnMaterialCopyTo);
            this.panel4.Controls.Add(this.materialUpgradeEditor);
            this.panel4.DisabledBackColor = System.Drawing.Color.Empty;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(20, 47);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(20);
            this.panel4.Size = new System.Drawing.Size(741, 248);
            this.panel4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel4.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.panel4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel4.Style.GradientAngle = 90;
            this.panel4.TabIndex = 3;
            // btnMaterialCopyTo
            this.btnMaterialCopyTo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMaterialCopyTo.AutoExpandOnClick = true;
            this.btnMaterialCopyTo.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnMaterialCopyTo.Location = new System.Drawing.Point(426, 20);
            this.btnMaterialCopyTo.Name = "btnMaterialCopyTo";
            this.btnMaterialCopyTo.PopupSide = DevComponents.DotNetBar.ePopupSide.Bottom;
            this.btnMaterialCopyTo.Size = new System.Drawing.Size(120, 27);
            this.btnMaterialCopyTo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnMaterialCopyTo.TabIndex = 1;
            this.btnMaterialCopyTo.Text = "Copier vers";
            // materialUpgradeEditor
            this.materialUpgradeEditor.CompanyTable = null;
            this.materialUpgradeEditor.Dock = System.Windows.Forms.DockStyle.Left;
            this.materialUpgradeEditor.EquivalenceTable = null;
            this.materialUpgradeEditor.ID = -1;
            this.materialUpgradeEditor.Location = new System.Drawing.Point(20, 20);
            this.materialUpgradeEditor.MaterialTable = null;
            this.materialUpgradeEditor.MaximumSize = new System.Drawing.Size(400, 10000);
            this.materialUpgradeEditor.MinimumSize = new System.Drawing.Size(400, 50);
            this.materialUpgradeEditor.Mode = NormeLin.Base.Equivalence.ExplorerModeEquivalence.Company;
            this.materialUpgradeEditor.Name = "materialUpgradeEditor";
            this.materialUpgradeEditor.ProfileTable = null;
            this.materialUpgradeEditor.Size = new System.Drawing.Size(400, 208);
            this.materialUpgradeEditor.TabIndex = 0;
            this.materialUpgradeEditor.Type = NormeLin.Base.Equivalence.EquivalenceType.Material;
            // tiProfileUpgrade
            this.tiProfileUpgrade.AttachedControl = this.panel5;
            this.tiProfileUpgrade.Name = "tiProfileUpgrade";
            this.tiProfileUpgrade.Text = "Evolution des profils";
            this.tiProfileUpgrade.Visible = false;
            // panel5
            this.panel5.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel5.Controls.Add(this.btnProfileCopyTo);
            this.panel5.Controls.Add(this.profileUpgradeEditor);
            this.panel5.DisabledBackColor = System.Drawing.Color.Empty;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(20, 47);
            this.panel5.Name = "panel5";
            this.panel5.Padding = new System.Windows.Forms.Padding(20);
            this.panel5.Size = new System.Drawing.Size(741, 248);
            this.panel5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel5.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.panel5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel5.Style.GradientAngle = 90;
            this.panel5.TabIndex = 4;
            // btnProfileCopyTo
            this.btnProfileCopyTo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnProfileCopyTo.AutoExpandOnClick = true;
            this.btnProfileCopyTo.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnProfileCopyTo.Location = new System.Drawing.Point(426, 20);
            this.btnProfileCopyTo.Name = "btnProfileCopyTo";
            this.btnProfileCopyTo.PopupSide = DevComponents.DotNetBar.ePopupSide.Bottom;
            this.btnProfileCopyTo.Size = new System.Drawing.Size(120, 27);
            this.btnProfileCopyTo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnProfileCopyTo.TabIndex = 1;
            this.btnProfileCopyTo.Text = "Copier vers";
            // profileUpgradeEditor
            this.profileUpgradeEditor.CompanyTable = null;
            this.profileUpgradeEditor.Dock = System.Windows.Forms.DockStyle.Left;
            this.profileUpgradeEditor.EquivalenceTable = null;
            this.profileUpgradeEditor.ID = -1;
            this.profileUpgradeEditor.Location = new System.Drawing.Point(20, 20);
            this.profileUpgradeEditor.MaterialTable = null;
            this.profileUpgradeEditor.MaximumSize = new System.Drawing.Size(400, 10000);
            this.profileUpgradeEditor.MinimumSize = new System.Drawing.Size(400, 50);
            this.profileUpgradeEditor.Mode = NormeLin.Base.Equivalence.ExplorerModeEquivalence.Company;
            this.profileUpgradeEditor.Name = "profileUpgradeEditor";
            this.profileUpgradeEditor.ProfileTable = null;
            this.profileUpgradeEditor.Size = new System.Drawing.Size(400, 208);
            this.profileUpgradeEditor.TabIndex = 0;
            this.profileUpgradeEditor.Type = NormeLin.Base.Equivalence.EquivalenceType.Profile;
            // tiCeMarking
            this.tiCeMarking.AttachedControl = this.panel12;
            this.tiCeMarking.Name = "tiCeMarking";
            this.tiCeMarking.Text = "Marquage CE";
            // panel12
            this.panel12.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel12.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel12.Controls.Add(this.panel6);
            this.panel12.Controls.Add(this.groupPanel2);
            this.panel12.DisabledBackColor = System.Drawing.Color.Empty;
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel12.Location = new System.Drawing.Point(20, 47);
            this.panel12.Name = "panel12";
            this.panel12.Padding = new System.Windows.Forms.Padding(20);
            this.panel12.Size = new System.Drawing.Size(741, 248);
            this.panel12.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel12.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel12.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel12.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel12.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.panel12.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel12.Style.GradientAngle = 90;
            this.panel12.TabIndex = 5;
            // panel6
            this.panel6.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel6.Controls.Add(this.pictureBox1);
            this.panel6.DisabledBackColor = System.Drawing.Color.Empty;
            this.panel6.Location = new System.Drawing.Point(503, 20);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(222, 191);
            this.panel6.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel6.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panel6.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel6.Style.GradientAngle = 90;
            this.panel6.TabIndex = 1;
            // pictureBox1
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox1.Image = global::Jalvavel.Forms.Base.Properties.Resources.marquage_ce;
            this.pictureBox1.Location = new System.Drawing.Point(1, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(220, 140);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // groupPanel2
            this.groupPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel2.Controls.Add(this.tbCeMarkDate);
            this.groupPanel2.Controls.Add(this.tbAteNum);
            this.groupPanel2.Controls.Add(this.tbCertNum);
            this.groupPanel2.Controls.Add(this.lblAteNum);
            this.groupPanel2.Controls.Add(this.tbOrgNumId);
            this.groupPanel2.Controls.Add(this.labelX6);
            this.groupPanel2.Controls.Add(this.labelX5);
            this.groupPanel2.Controls.Add(this.labelX4);
            this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel2.Location = new System.Drawing.Point(20, 20);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(477, 191);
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
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 0;
            // tbCeMarkDate
            this.tbCeMarkDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCeMarkDate.Border.Class = "TextBoxBorder";
            this.tbCeMarkDate.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCeMarkDate.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCeMarkDate.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCompany_Row, "CpyMarkDateCe", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCeMarkDate.DisabledBackColor = System.Drawing.Color.White;
            this.tbCeMarkDate.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCeMarkDate.FocusHighlightEnabled = true;
            this.tbCeMarkDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCeMarkDate.Location = new System.Drawing.Point(201, 40);
            this.tbCeMarkDate.MaxLength = 31;
            this.tbCeMarkDate.Name = "tbCeMarkDate";
            this.tbCeMarkDate.Size = new System.Drawing.Size(209, 20);
            this.tbCeMarkDate.TabIndex = 3;
            // tbAteNum
            this.tbAteNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAteNum.Border.Class = "TextBoxBorder";
            this.tbAteNum.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbAteNum.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbAteNum.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCompany_Row, "CpyMarkAte", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbAteNum.DisabledBackColor = System.Drawing.Color.White;
            this.tbAteNum.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbAteNum.FocusHighlightEnabled = true;
            this.tbAteNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAteNum.Location = new System.Drawing.Point(201, 99);
            this.tbAteNum.MaxLength = 31;
            this.tbAteNum.Name = "tbAteNum";
            this.tbAteNum.Size = new System.Drawing.Size(209, 20);
            this.tbAteNum.TabIndex = 7;
            // tbCertNum
            this.tbCertNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCertNum.Border.Class = "TextBoxBorder";
            this.tbCertNum.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCertNum.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCertNum.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCompany_Row, "CpyMarkCertNum", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCertNum.DisabledBackColor = System.Drawing.Color.White;
            this.tbCertNum.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCertNum.FocusHighlightEnabled = true;
            this.tbCertNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCertNum.Location = new System.Drawing.Point(201, 70);
            this.tbCertNum.MaxLength = 31;
            this.tbCertNum.Name = "tbCertNum";
            this.tbCertNum.Size = new System.Drawing.Size(209, 20);
            this.tbCertNum.TabIndex = 5;
            // lblAteNum
            this.lblAteNum.AutoSize = true;
            this.lblAteNum.BackColor = System.Drawing.Color.Transparent;
            this.lblAteNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAteNum.Location = new System.Drawing.Point(11, 102);
            this.lblAteNum.Name = "lblAteNum";
            this.lblAteNum.Size = new System.Drawing.Size(66, 15);
            this.lblAteNum.TabIndex = 6;
            this.lblAteNum.Text = "Num ATE";
            // tbOrgNumId
            this.tbOrgNumId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOrgNumId.Border.Class = "TextBoxBorder";
            this.tbOrgNumId.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOrgNumId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbOrgNumId.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCompany_Row, "CpyMarkOrgNumId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbOrgNumId.DisabledBackColor = System.Drawing.Color.White;
            this.tbOrgNumId.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbOrgNumId.FocusHighlightEnabled = true;
            this.tbOrgNumId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbOrgNumId.Location = new System.Drawing.Point(201, 11);
            this.tbOrgNumId.MaxLength = 31;
            this.tbOrgNumId.Name = "tbOrgNumId";
            this.tbOrgNumId.Size = new System.Drawing.Size(209, 20);
            this.tbOrgNumId.TabIndex = 1;
            // labelX6
            this.labelX6.AutoSize = true;
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(11, 43);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(150, 15);
            this.labelX6.TabIndex = 2;
            this.labelX6.Text = "Num d\'identification de l\'organisme";
            // labelX5
            this.labelX5.AutoSize = true;
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(11, 73);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(140, 15);
            this.labelX5.TabIndex = 4;
            this.labelX5.Text = "Certificat de contrôle de fabrication";
            // labelX4
            this.labelX4.AutoSize = true;
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(11, 14);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(193, 15);
            this.labelX4.TabIndex = 0;
            this.labelX4.Text = "Nom et adresse de l\'organisme notifié";
            // lblStock
            this.lblStock.BackColor = System.Drawing.Color.Transparent;
            this.lblStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStock.Location = new System.Drawing.Point(11, 181);
            this.lblStock.Name = "lblStock";
            this.lblStock.Size = new System.Drawing.Size(121, 23);
            this.lblStock.TabIndex = 13;
            this.lblStock.Text = "Dépôt";
            // FormCompany
            this.ActiveKey2 = false;
            this.HelpId = 75;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$Icon")));
            this.LabelKey1 = "Entreprise";
            this.MinimumSize = new System.Drawing.Size(781, 388);
            this.Name = "FormCompany";
            this.Size = new System.Drawing.Size(781, 388);
            this.Titre = "Entreprise";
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
            ((ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((ISupportInitialize)(this.bsCompany_Row)).EndInit();
            this.gpRef.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            ((ISupportInitialize)(this.bsAddress_Row)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
