using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
    [DesignTimeVisible(false)]
    public sealed class FormTreatment : FormStandard
    {
        private IContainer components;
        internal BindingSource treatment_RowBindingSource;
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        internal TabItem tiTooling;
        private PanelEx pnlPrincipalTreatment;
        private GroupPanel groupPanel1;
        internal SPTextBox tbDescription;
        internal SPTextBox tbName;
        private LabelX labelX3;
        private LabelX labelX1;
        private PanelEx pnlPrincipalTooling;
        private GroupPanel groupPanel2;
        internal SourceDest SourceDestTooling;
        private CheckBoxX cbPlated;
        private CheckBoxX cbMillable;
        private CheckBoxX cbPostMillable;
        private CheckBoxX cbBending;
        private CheckBoxX cbEMSensitive;
        internal ButtonItem btnReplace;
        internal RadioButtonPanel rbpTOS_TYP;
        private LabelX labelX2;
        internal SpComboBox cbTrtUsi;
        internal GroupPanel gpPtoUsi;

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public FormTreatment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nettoie les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTreatment));
            this.components = new Container();
            this.treatment_RowBindingSource = new BindingSource(this.components);
            this.tsGeneral = new TabStrip();
            this.tiGeneral = new TabItem(this.components);
            this.pnlPrincipalTreatment = new PanelEx();
            this.gpPtoUsi = new GroupPanel();
            this.cbTrtUsi = new SpComboBox();
            this.labelX2 = new LabelX();
            this.rbpTOS_TYP = new RadioButtonPanel();
            this.cbBending = new CheckBoxX();
            this.cbMillable = new CheckBoxX();
            this.cbPlated = new CheckBoxX();
            this.cbPostMillable = new CheckBoxX();
            this.cbEMSensitive = new CheckBoxX();
            this.groupPanel1 = new GroupPanel();
            this.tbDescription = new SPTextBox();
            this.tbName = new SPTextBox();
            this.labelX3 = new LabelX();
            this.labelX1 = new LabelX();
            this.tiTooling = new TabItem(this.components);
            this.pnlPrincipalTooling = new PanelEx();
            this.groupPanel2 = new GroupPanel();
            this.SourceDestTooling = new SourceDest();
            this.btnReplace = new ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treatment_RowBindingSource)).BeginInit();
            this.pnlPrincipalTreatment.SuspendLayout();
            this.gpPtoUsi.SuspendLayout();
            this.rbpTOS_TYP.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.pnlPrincipalTooling.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(881, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(881, 30);
            this.pnlRecherche.Style.Alignment = StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = eBorderType.Single;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlPrincipalTooling);
            this.pnlPrincipal.Controls.Add(this.pnlPrincipalTreatment);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(881, 650);
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = eBorderType.Single;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblCle0.Location = new System.Drawing.Point(4, 3);
            this.lblCle0.Text = "Treatment";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new BaseItem[] {
            this.btnReplace});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblCle1.Location = new System.Drawing.Point(351, 3);
            // 
            // ecCle1
            // 
            this.ecCle1.Location = new System.Drawing.Point(457, 4);
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(881, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 723);
            this.dockSiteBottom.Size = new System.Drawing.Size(881, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 723);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(881, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 723);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 723);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(881, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 723);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(881, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 723);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(881, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "TRT_NME";
            this.ecCle0.ChampCle = "TRT_CDE";
            this.ecCle0.Table = "TRT";
            this.ecCle0.Titre = "Treatment";
            // 
            // treatment_RowBindingSource
            // 
            this.treatment_RowBindingSource.DataSource = typeof(NormeLin.Base.Treatment.Treatment_Row);
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = false;
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
            new BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(841, 27);
            this.tsGeneral.Style = eTabStripStyle.OutlookNonEdge;
            this.tsGeneral.TabAlignment = eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 16;
            this.tsGeneral.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiTooling);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlPrincipalTreatment;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Générale";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            // 
            // pnlPrincipalTreatment
            // 
            this.pnlPrincipalTreatment.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrincipalTreatment.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlPrincipalTreatment.Controls.Add(this.gpPtoUsi);
            this.pnlPrincipalTreatment.Controls.Add(this.rbpTOS_TYP);
            this.pnlPrincipalTreatment.Controls.Add(this.groupPanel1);
            this.pnlPrincipalTreatment.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPrincipalTreatment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipalTreatment.Location = new System.Drawing.Point(20, 47);
            this.pnlPrincipalTreatment.Name = "pnlPrincipalTreatment";
            this.pnlPrincipalTreatment.Size = new System.Drawing.Size(841, 583);
            this.pnlPrincipalTreatment.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipalTreatment.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipalTreatment.Style.Border = eBorderType.Single;
            this.pnlPrincipalTreatment.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipalTreatment.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipalTreatment.Style.GradientAngle = 90;
            this.pnlPrincipalTreatment.TabIndex = 17;
            // 
            // gpPtoUsi
            // 
            this.gpPtoUsi.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gpPtoUsi.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPtoUsi.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.gpPtoUsi.Controls.Add(this.cbTrtUsi);
            this.gpPtoUsi.Controls.Add(this.labelX2);
            this.gpPtoUsi.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpPtoUsi.Location = new System.Drawing.Point(25, 319);
            this.gpPtoUsi.Name = "gpPtoUsi";
            this.gpPtoUsi.Size = new System.Drawing.Size(427, 63);
            this.gpPtoUsi.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpPtoUsi.Style.BackColorGradientAngle = 90;
            this.gpPtoUsi.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpPtoUsi.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpPtoUsi.Style.BorderBottomWidth = 1;
            this.gpPtoUsi.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpPtoUsi.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpPtoUsi.Style.BorderLeftWidth = 1;
            this.gpPtoUsi.Style.BorderRight = eStyleBorderType.Solid;
            this.gpPtoUsi.Style.BorderRightWidth = 1;
            this.gpPtoUsi.Style.BorderTop = eStyleBorderType.Solid;
            this.gpPtoUsi.Style.BorderTopWidth = 1;
            this.gpPtoUsi.Style.CornerDiameter = 4;
            this.gpPtoUsi.Style.CornerType = eCornerType.Rounded;
            this.gpPtoUsi.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpPtoUsi.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpPtoUsi.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gpPtoUsi.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpPtoUsi.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpPtoUsi.TabIndex = 18;
            // 
            // cbTrtUsi
            // 
            this.cbTrtUsi.DataBindings.Add(new Binding("SelectedValue", this.treatment_RowBindingSource, "TRT_USI", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cbTrtUsi.DisplayMember = "Text";
            this.cbTrtUsi.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbTrtUsi.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTrtUsi.ForeColor = System.Drawing.Color.Black;
            this.cbTrtUsi.FormattingEnabled = true;
            this.cbTrtUsi.ItemHeight = 15;
            this.cbTrtUsi.Location = new System.Drawing.Point(138, 18);
            this.cbTrtUsi.Name = "cbTrtUsi";
            this.cbTrtUsi.Size = new System.Drawing.Size(190, 21);
            this.cbTrtUsi.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbTrtUsi.TabIndex = 13;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(11, 16);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(121, 23);
            this.labelX2.TabIndex = 12;
            this.labelX2.Text = "Répartition Usine";
            // 
            // rbpTOS_TYP
            // 
            this.rbpTOS_TYP.Value = 3;
            this.rbpTOS_TYP.ValueObject = 3;
            this.rbpTOS_TYP.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.rbpTOS_TYP.CanvasColor = System.Drawing.SystemColors.Control;
            this.rbpTOS_TYP.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.rbpTOS_TYP.Controls.Add(this.cbBending);
            this.rbpTOS_TYP.Controls.Add(this.cbMillable);
            this.rbpTOS_TYP.Controls.Add(this.cbPlated);
            this.rbpTOS_TYP.Controls.Add(this.cbPostMillable);
            this.rbpTOS_TYP.Controls.Add(this.cbEMSensitive);
            this.rbpTOS_TYP.DataBindings.Add(new Binding("ValueObject", this.treatment_RowBindingSource, "TRT_MTD", true, DataSourceUpdateMode.OnPropertyChanged));
            this.rbpTOS_TYP.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbpTOS_TYP.Location = new System.Drawing.Point(25, 122);
            this.rbpTOS_TYP.Name = "rbpTOS_TYP";
            this.rbpTOS_TYP.Size = new System.Drawing.Size(427, 180);
            this.rbpTOS_TYP.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.rbpTOS_TYP.Style.BackColorGradientAngle = 90;
            this.rbpTOS_TYP.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.rbpTOS_TYP.Style.BorderBottom = eStyleBorderType.Solid;
            this.rbpTOS_TYP.Style.BorderBottomWidth = 1;
            this.rbpTOS_TYP.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.rbpTOS_TYP.Style.BorderLeft = eStyleBorderType.Solid;
            this.rbpTOS_TYP.Style.BorderLeftWidth = 1;
            this.rbpTOS_TYP.Style.BorderRight = eStyleBorderType.Solid;
            this.rbpTOS_TYP.Style.BorderRightWidth = 1;
            this.rbpTOS_TYP.Style.BorderTop = eStyleBorderType.Solid;
            this.rbpTOS_TYP.Style.BorderTopWidth = 1;
            this.rbpTOS_TYP.Style.CornerDiameter = 4;
            this.rbpTOS_TYP.Style.CornerType = eCornerType.Rounded;
            this.rbpTOS_TYP.Style.TextAlignment = eStyleTextAlignment.Center;
            this.rbpTOS_TYP.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.rbpTOS_TYP.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.rbpTOS_TYP.StyleMouseDown.CornerType = eCornerType.Square;
            this.rbpTOS_TYP.StyleMouseOver.CornerType = eCornerType.Square;
            this.rbpTOS_TYP.TabIndex = 17;
            this.rbpTOS_TYP.Text = "Méthodes de traitement";
            // 
            // cbBending
            // 
            this.cbBending.BackColor = System.Drawing.Color.Transparent;
            this.cbBending.BackgroundStyle.CornerType = eCornerType.Square;
            this.cbBending.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.cbBending.Location = new System.Drawing.Point(11, 119);
            this.cbBending.Name = "cbBending";
            this.cbBending.Size = new System.Drawing.Size(375, 23);
            this.cbBending.TabIndex = 4;
            this.cbBending.TabStop = false;
            this.cbBending.Tag = "BEN";
            this.cbBending.Text = "compatible avec cintrage";
            // 
            // cbMillable
            // 
            this.cbMillable.BackColor = System.Drawing.Color.Transparent;
            this.cbMillable.BackgroundStyle.CornerType = eCornerType.Square;
            this.cbMillable.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.cbMillable.Checked = true;
            this.cbMillable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMillable.CheckValue = "MIL";
            this.cbMillable.Location = new System.Drawing.Point(11, 90);
            this.cbMillable.Name = "cbMillable";
            this.cbMillable.Size = new System.Drawing.Size(210, 23);
            this.cbMillable.TabIndex = 3;
            this.cbMillable.Tag = "MIL";
            this.cbMillable.Text = "compatible avec la méthode FR4 MILLABLE";
            // 
            // cbPlated
            // 
            this.cbPlated.BackColor = System.Drawing.Color.Transparent;
            this.cbPlated.BackgroundStyle.CornerType = eCornerType.Square;
            this.cbPlated.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.cbPlated.Location = new System.Drawing.Point(11, 61);
            this.cbPlated.Name = "cbPlated";
            this.cbPlated.Size = new System.Drawing.Size(210, 23);
            this.cbPlated.TabIndex = 2;
            this.cbPlated.TabStop = false;
            this.cbPlated.Tag = "PLT";
            this.cbPlated.Text = "compatible avec la méthode FR4 PLATED";
            // 
            // cbPostMillable
            // 
            this.cbPostMillable.BackColor = System.Drawing.Color.Transparent;
            this.cbPostMillable.BackgroundStyle.CornerType = eCornerType.Square;
            this.cbPostMillable.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.cbPostMillable.Location = new System.Drawing.Point(11, 32);
            this.cbPostMillable.Name = "cbPostMillable";
            this.cbPostMillable.Size = new System.Drawing.Size(210, 23);
            this.cbPostMillable.TabIndex = 1;
            this.cbPostMillable.TabStop = false;
            this.cbPostMillable.Tag = "PMI";
            this.cbPostMillable.Text = "compatible avec la méthode FR4 POST MILLABLE";
            // 
            // cbEMSensitive
            // 
            this.cbEMSensitive.BackColor = System.Drawing.Color.Transparent;
            this.cbEMSensitive.BackgroundStyle.CornerType = eCornerType.Square;
            this.cbEMSensitive.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.cbEMSensitive.Location = new System.Drawing.Point(11, 3);
            this.cbEMSensitive.Name = "cbEMSensitive";
            this.cbEMSensitive.Size = new System.Drawing.Size(210, 23);
            this.cbEMSensitive.TabIndex = 0;
            this.cbEMSensitive.TabStop = false;
            this.cbEMSensitive.Tag = "EMS";
            this.cbEMSensitive.Text = "FORMAT FR4 SENSIBLE A L\'ELECTROMIGRATION";
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.tbDescription);
            this.groupPanel1.Controls.Add(this.tbName);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(25, 25);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(427, 91);
            this.groupPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
            this.groupPanel1.TabIndex = 16;
            // 
            // tbDescription
            // 
            this.tbDescription.Border.Class = "TextBoxBorder";
            this.tbDescription.Border.CornerType = eCornerType.Square;
            this.tbDescription.DataBindings.Add(new Binding("Text", this.treatment_RowBindingSource, "TRT_DSPC", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbDescription.DisabledBackColor = System.Drawing.Color.White;
            this.tbDescription.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDescription.FocusHighlightEnabled = true;
            this.tbDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDescription.Location = new System.Drawing.Point(138, 48);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(248, 20);
            this.tbDescription.TabIndex = 1;
            // 
            // tbName
            // 
            this.tbName.Border.Class = "TextBoxBorder";
            this.tbName.Border.CornerType = eCornerType.Square;
            this.tbName.CharacterCasing = CharacterCasing.Upper;
            this.tbName.DataBindings.Add(new Binding("Text", this.treatment_RowBindingSource, "TRT_NME", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbName.DisabledBackColor = System.Drawing.Color.White;
            this.tbName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbName.FocusHighlightEnabled = true;
            this.tbName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbName.Location = new System.Drawing.Point(138, 19);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(137, 20);
            this.tbName.TabIndex = 0;
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(11, 45);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(121, 23);
            this.labelX3.TabIndex = 14;
            this.labelX3.Text = "Description";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(11, 16);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(121, 23);
            this.labelX1.TabIndex = 12;
            this.labelX1.Text = "Treatment";
            // 
            // tiTooling
            // 
            this.tiTooling.AttachedControl = this.pnlPrincipalTooling;
            this.tiTooling.Name = "tiTooling";
            this.tiTooling.Text = "Tooling";
            // 
            // pnlPrincipalTooling
            // 
            this.pnlPrincipalTooling.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrincipalTooling.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlPrincipalTooling.Controls.Add(this.groupPanel2);
            this.pnlPrincipalTooling.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPrincipalTooling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipalTooling.Location = new System.Drawing.Point(20, 47);
            this.pnlPrincipalTooling.Name = "pnlPrincipalTooling";
            this.pnlPrincipalTooling.Size = new System.Drawing.Size(841, 583);
            this.pnlPrincipalTooling.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipalTooling.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipalTooling.Style.Border = eBorderType.Single;
            this.pnlPrincipalTooling.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipalTooling.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipalTooling.Style.GradientAngle = 90;
            this.pnlPrincipalTooling.TabIndex = 18;
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel2.Controls.Add(this.SourceDestTooling);
            this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel2.Location = new System.Drawing.Point(0, 0);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(841, 583);
            this.groupPanel2.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = eCornerType.Square;
            this.groupPanel2.TabIndex = 11;
            // 
            // SourceDestTooling
            // 
            this.SourceDestTooling.BackColor = System.Drawing.Color.Transparent;
            this.SourceDestTooling.Location = new System.Drawing.Point(3, 14);
            this.SourceDestTooling.Margin = new System.Windows.Forms.Padding(0);
            this.SourceDestTooling.MinimumSize = new System.Drawing.Size(150, 300);
            this.SourceDestTooling.Name = "SourceDestTooling";
            this.SourceDestTooling.Size = new System.Drawing.Size(481, 316);
            this.SourceDestTooling.TabIndex = 9;
            // 
            // btnReplace
            // 
            this.btnReplace.Icon = ((System.Drawing.Icon)(resources.GetObject("Forms.pictogrammemenu.ico")));
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Text = "Remplacement référence";
            // 
            // FormTreatment
            // 
            this.ActiveKey2 = false;
            this.HelpId = 43;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Treatment";
            this.MinimumSize = new System.Drawing.Size(800, 460);
            this.Name = "FormTreatment";
            this.Size = new System.Drawing.Size(881, 723);
            this.Titre = "Treatment";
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
            ((System.ComponentModel.ISupportInitialize)(this.treatment_RowBindingSource)).EndInit();
            this.pnlPrincipalTreatment.ResumeLayout(false);
            this.gpPtoUsi.ResumeLayout(false);
            this.rbpTOS_TYP.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.pnlPrincipalTooling.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
