/*
 * Builds the Atelier module options dialog: a tab strip docked on top of the inherited main panel,
 * with three tabs, each showing one filling panel. Six of its controls are bound to one binding
 * source typed as a Ws_Row, which hold the post-processor and export definition ids, three label
 * report ids and the automatic feedback flag. The printer selectors and the group-by-project
 * checkbox carry no binding here.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Printing;
using Jalvavel.Forms.Base.WA;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// le formulaire des options du module 
    /// </summary>
    public class FormModuleOptions : FormDialog
    {
        #region Constructeurs
        /// <summary>
        /// créer le formulaire des options
        /// </summary>
        public FormModuleOptions() : base()
        {
            // The base constructor runs first, so the inherited pnlMain already exists when the
            // tab strip and panels are added to it.
            InitializeComponent();
        }
        #endregion

        #region Fonctions privées d'initialisation
        /// <summary>
        /// dispose la mémoire
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container owns bsWsRow and the three tab items, so disposing it releases
                // them too.
                if (this.components != null)
                    this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// initialiser ce formulaire
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.btnTransConfig = new ButtonX();
            this.btnPostproConfig = new ButtonX();
            this.cbDllTrans = new SpComboBox();
            this.bsWsRow = new BindingSource(this.components);
            this.cbDllPostpro = new SpComboBox();
            this.lblTransmission = new LabelX();
            this.lblPostpro = new LabelX();
            this.bts = new PanelEx();
            this.chbFeedbackAuto = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblFeedbackAuto = new LabelX();
            this.dbstbFeedbackRemainLabelReport = new DBSearchTextBox();
            this.lblFeedbackRemainLabelReport = new LabelX();
            this.dbstbPackagingLabelReport = new DBSearchTextBox();
            this.lblPackagingLabelReport = new LabelX();
            this.dbstbLabelReport = new DBSearchTextBox();
            this.lblLabelReport                                          = new LabelX();

            this.tsMainTabStrip = new TabStrip();




            this.tiPackaging = new TabItem(this.components);
            this.btt = new PanelEx();
            this.chbGroupByProject = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblGroupByProject = new LabelX();
            this.lblPackagingLabelPrinter = new LabelX();
            this.psPackagingLabelPrinter = new PrinterSelector();
            this.tiFeedback = new TabItem(this.components);
            this.btu = new PanelEx();
            this.lblLabelPrinter = new LabelX();
            this.psLabelPrinter = new PrinterSelector();
            this.tiCnc = new TabItem(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.bsWsRow).BeginInit();
            this.bts.SuspendLayout();
            this.btt.SuspendLayout();
            this.btu.SuspendLayout();
            this.SuspendLayout();

            //            
            // btnTransConfig
            // 
            this.btnTransConfig.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTransConfig.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnTransConfig.Location = new System.Drawing.Point(507, 56);
            this.btnTransConfig.Name = "btnTransConfig";
            this.btnTransConfig.Size = new System.Drawing.Size(140, 27);
            this.btnTransConfig.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTransConfig.TabIndex = 17;
            this.btnTransConfig.Text = "Configurer";
            // 
            // btnPostproConfig
            // 
            this.btnPostproConfig.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPostproConfig.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnPostproConfig.Location = new System.Drawing.Point(507, 19);
            this.btnPostproConfig.Name = "btnPostproConfig";
            this.btnPostproConfig.Size = new System.Drawing.Size(140, 27);
            this.btnPostproConfig.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPostproConfig.TabIndex = 16;
            this.btnPostproConfig.Text = "Configurer";
            // 
            // dbstbLabelReport
            // 
            this.dbstbLabelReport.AffichageIcone = true;
            this.dbstbLabelReport.AllowDBNull = true;
            this.dbstbLabelReport.AllowManualBackColor = false;
            this.dbstbLabelReport.AutoCreation = false;
            this.dbstbLabelReport.bConfirmeCreation = true;
            this.dbstbLabelReport.Champ = "Nom";
            this.dbstbLabelReport.ChampCle = "ID";
            this.dbstbLabelReport.ChampDefaultSort = null;
            this.dbstbLabelReport.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWsRow, "label_report_definition_id", true, DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbLabelReport.ForbiddenChar = null;
            this.dbstbLabelReport.GetValRequete = false;
            this.dbstbLabelReport.HasEmptyRow = false;
            this.dbstbLabelReport.Location = new System.Drawing.Point(235, 95);
            this.dbstbLabelReport.MandatoryField = false;
            this.dbstbLabelReport.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbLabelReport.MaxLength = 32767;
            this.dbstbLabelReport.ModeRequete = true;
            this.dbstbLabelReport.Name = "dbstbLabelReport";
            this.dbstbLabelReport.ReadOnly = false;
            this.dbstbLabelReport.Requete = null;
            this.dbstbLabelReport.SelectionLength = 0;
            this.dbstbLabelReport.SelectionStart = 0;
            this.dbstbLabelReport.SelectProfileAuto = false;
            this.dbstbLabelReport.Size = new System.Drawing.Size(266, 26);
            this.dbstbLabelReport.TabIndex = 18;
            this.dbstbLabelReport.Table = "dict_report_definition_view";
            this.dbstbLabelReport.Titre = "Etiquette";
            // 
            // lblLabelReport
            // 
            // 
            // 
            // 
            this.lblLabelReport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLabelReport.Location = new System.Drawing.Point(26, 97);
            this.lblLabelReport.Name = "lblLabelReport";
            this.lblLabelReport.Size = new System.Drawing.Size(203, 23);
            this.lblLabelReport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblLabelReport.TabIndex = 21;
            this.lblLabelReport.Text = "Etiquette";
            // 
            // tsMainTabStrip
            // 
            this.tsMainTabStrip.AutoSelectAttachedControl = true;
            this.tsMainTabStrip.ForeColor = System.Drawing.Color.Black;
            this.tsMainTabStrip.Location = new System.Drawing.Point(0, 0);
            this.tsMainTabStrip.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tsMainTabStrip.Name = "tsMainTabStrip";
            this.tsMainTabStrip.SelectedTab = this.tiPackaging;
            this.tsMainTabStrip.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsMainTabStrip.ShowFocusRectangle = false;
            this.tsMainTabStrip.Size = new System.Drawing.Size(914, 30);
            this.tsMainTabStrip.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tsMainTabStrip.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsMainTabStrip.TabIndex = 23;
            this.tsMainTabStrip.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsMainTabStrip.Tabs.Add(this.tiFeedback);
            this.tsMainTabStrip.Tabs.Add(this.tiPackaging);
            this.tsMainTabStrip.Tabs.Add(this.tiCnc);
            this.tsMainTabStrip.CanReorderTabs = true;
            this.tsMainTabStrip.CloseButtonVisible = true;
            this.tsMainTabStrip.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsMainTabStrip.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsMainTabStrip.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tsMainTabStrip.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tsMainTabStrip.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tsMainTabStrip.Dock = DockStyle.Top;
            // 
            // bts
            // 
            this.bts.CanvasColor = System.Drawing.SystemColors.Control;
            this.bts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bts.Controls.Add(this.chbFeedbackAuto);
            this.bts.Controls.Add(this.lblFeedbackAuto);
            this.bts.Controls.Add(this.dbstbFeedbackRemainLabelReport);
            this.bts.Controls.Add(this.lblFeedbackRemainLabelReport);
            this.bts.Controls.Add(this.dbstbPackagingLabelReport);
            this.bts.Controls.Add(this.lblPackagingLabelReport);
            this.bts.Controls.Add(this.dbstbLabelReport);
            this.bts.Controls.Add(this.lblLabelReport);
            this.bts.Controls.Add(this.lblPostpro);
            this.bts.Controls.Add(this.lblTransmission);
            this.bts.Controls.Add(this.btnTransConfig);
            this.bts.Controls.Add(this.cbDllPostpro);
            this.bts.Controls.Add(this.btnPostproConfig);
            this.bts.Controls.Add(this.cbDllTrans);
            this.bts.DisabledBackColor = System.Drawing.Color.Empty;
            this.bts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bts.Location = new System.Drawing.Point(0, 30);
            this.bts.Name = "bts";
            this.bts.Size = new System.Drawing.Size(914, 312);
            this.bts.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.bts.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.bts.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.bts.Style.BorderColor.Color = System.Drawing.Color.White;
            this.bts.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.bts.Style.GradientAngle = 90;
            this.bts.TabIndex = 19;
            // 
            // cbDllTrans
            // 
            this.cbDllTrans.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsWsRow, "transxml_definition_id", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cbDllTrans.DisplayMember = "nom";
            this.cbDllTrans.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDllTrans.ForeColor = System.Drawing.Color.Black;
            this.cbDllTrans.FormattingEnabled = true;
            this.cbDllTrans.ItemHeight = 21;
            this.cbDllTrans.Location = new System.Drawing.Point(235, 56);
            this.cbDllTrans.Name = "cbDllTrans";
            this.cbDllTrans.Size = new System.Drawing.Size(266, 27);
            this.cbDllTrans.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDllTrans.TabIndex = 15;
            this.cbDllTrans.ValueMember = "id";
            //
            // bsWsRow
            // 
            this.bsWsRow.DataSource = typeof(NormeLin.Plm.Ws.Ws_Row);
            // 
            // cbDllPostpro
            // 
            this.cbDllPostpro.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsWsRow, "postpro_definition_id", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cbDllPostpro.DisplayMember = "nom";
            this.cbDllPostpro.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDllPostpro.ForeColor = System.Drawing.Color.Black;
            this.cbDllPostpro.FormattingEnabled = true;
            this.cbDllPostpro.ItemHeight = 21;
            this.cbDllPostpro.Location = new System.Drawing.Point(235, 19);
            this.cbDllPostpro.Name = "cbDllPostpro";
            this.cbDllPostpro.Size = new System.Drawing.Size(266, 27);
            this.cbDllPostpro.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDllPostpro.TabIndex = 14;
            this.cbDllPostpro.ValueMember = "id";
            // 
            // lblTransmission
            // 
            // 
            // 
            // 
            this.lblTransmission.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTransmission.Location = new System.Drawing.Point(26, 59);
            this.lblTransmission.Name = "lblTransmission";
            this.lblTransmission.Size = new System.Drawing.Size(203, 23);
            this.lblTransmission.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblTransmission.TabIndex = 13;
            this.lblTransmission.Text = "Export Programme CN";
            // 
            // lblPostpro
            // 
            // 
            // 
            // 
            this.lblPostpro.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPostpro.Location = new System.Drawing.Point(26, 22);
            this.lblPostpro.Name = "lblPostpro";
            this.lblPostpro.Size = new System.Drawing.Size(203, 23);
            this.lblPostpro.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblPostpro.TabIndex = 12;
            this.lblPostpro.Text = "Post processeur";
            // 
            // tiPackaging
            // 
            this.tiPackaging.AttachedControl = this.btt;
            this.tiPackaging.Name = "tiPackaging";
            this.tiPackaging.Text = "Emballage";
            // 
            // btt
            // 
            this.btt.CanvasColor = System.Drawing.SystemColors.Control;
            this.btt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.btt.Controls.Add(this.chbGroupByProject);
            this.btt.Controls.Add(this.lblGroupByProject);
            this.btt.Controls.Add(this.lblPackagingLabelPrinter);
            this.btt.Controls.Add(this.psPackagingLabelPrinter);

            this.btt.DisabledBackColor = System.Drawing.Color.Empty;
            this.btt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btt.Location = new System.Drawing.Point(0, 30);
            this.btt.Name = "btt";
            this.btt.Size = new System.Drawing.Size(914, 312);
            this.btt.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.btt.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.btt.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.btt.Style.BorderColor.Color = System.Drawing.Color.White;
            this.btt.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.btt.Style.GradientAngle = 90;
            this.btt.TabIndex = 33;
            // 
            // chbGroupByProject
            // 
            // 
            // 
            // 
            this.chbGroupByProject.BackColor = System.Drawing.Color.Transparent;
            this.chbGroupByProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbGroupByProject.CheckSignSize = new System.Drawing.Size(25, 25);
            this.chbGroupByProject.Location = new System.Drawing.Point(235, 85);
            this.chbGroupByProject.Name = "chbGroupByProject";
            this.chbGroupByProject.Size = new System.Drawing.Size(29, 32);
            this.chbGroupByProject.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbGroupByProject.TabIndex = 23;
            // 
            // lblGroupByProject
            // 
            this.lblGroupByProject.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblGroupByProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGroupByProject.Location = new System.Drawing.Point(26, 89);
            this.lblGroupByProject.Name = "lblGroupByProject";
            this.lblGroupByProject.Size = new System.Drawing.Size(203, 23);
            this.lblGroupByProject.TabIndex = 22;
            this.lblGroupByProject.Text = "Regrouper selon le projet";
            // 
            // lblPackagingLabelPrinter
            // 
            // 
            // 
            // 
            this.lblPackagingLabelPrinter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPackagingLabelPrinter.Location = new System.Drawing.Point(26, 22);
            this.lblPackagingLabelPrinter.Name = "lblPackagingLabelPrinter";
            this.lblPackagingLabelPrinter.Size = new System.Drawing.Size(203, 23);
            this.lblPackagingLabelPrinter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblPackagingLabelPrinter.TabIndex = 20;
            this.lblPackagingLabelPrinter.Text = "Imprimante d\'étiquette";
            // 
            // psPackagingLabelPrinter
            // 
            this.psPackagingLabelPrinter.DefaultPrinter = true;
            this.psPackagingLabelPrinter.Location = new System.Drawing.Point(235, 22);
            this.psPackagingLabelPrinter.MaximumSize = new System.Drawing.Size(1000, 46);
            this.psPackagingLabelPrinter.MinimumSize = new System.Drawing.Size(100, 46);
            this.psPackagingLabelPrinter.Name = "psPackagingLabelPrinter";
            this.psPackagingLabelPrinter.Size = new System.Drawing.Size(266, 46);
            this.psPackagingLabelPrinter.TabIndex = 21;

            // tiFeedback
            // 
            this.tiFeedback.AttachedControl = this.btu;
            this.tiFeedback.Name = "tiFeedback";
            this.tiFeedback.Text = "Retours";
            // 
            // btu
            // 
            this.btu.CanvasColor = System.Drawing.SystemColors.Control;
            this.btu.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
 
            this.btu.Controls.Add(this.lblLabelPrinter);
            this.btu.Controls.Add(this.psLabelPrinter);
            this.btu.DisabledBackColor = System.Drawing.Color.Empty;
            this.btu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btu.Location = new System.Drawing.Point(0, 30);
            this.btu.Name = "btu";
            this.btu.Size = new System.Drawing.Size(914, 312);
            this.btu.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.btu.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.btu.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.btu.Style.BorderColor.Color = System.Drawing.Color.White;
            this.btu.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.btu.Style.GradientAngle = 90;
            this.btu.TabIndex = 26;
            // 
            // lblLabelPrinter
            // 
            // 
            // 
            // 
            this.lblLabelPrinter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLabelPrinter.Location = new System.Drawing.Point(26, 22);
            this.lblLabelPrinter.Name = "lblLabelPrinter";
            this.lblLabelPrinter.Size = new System.Drawing.Size(203, 23);
            this.lblLabelPrinter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblLabelPrinter.TabIndex = 25;
            this.lblLabelPrinter.Text = "Imprimante d\'étiquette";
            // 
            // psLabelPrinter
            // 
            this.psLabelPrinter.DefaultPrinter = true;
            this.psLabelPrinter.Location = new System.Drawing.Point(235, 22);
            this.psLabelPrinter.MaximumSize = new System.Drawing.Size(1000, 46);
            this.psLabelPrinter.MinimumSize = new System.Drawing.Size(100, 46);
            this.psLabelPrinter.Name = "psLabelPrinter";
            this.psLabelPrinter.Size = new System.Drawing.Size(266, 46);
            this.psLabelPrinter.TabIndex = 24;

            // 
            // tiCnc
            // 
            this.tiCnc.AttachedControl = this.bts;
            this.tiCnc.Name = "tiConfig";
            this.tiCnc.Text = "Transmission et post-processeurs";

            // lblFeedbackAuto
            // 
            this.lblFeedbackAuto.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblFeedbackAuto.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFeedbackAuto.Location = new System.Drawing.Point(26, 209);
            this.lblFeedbackAuto.Name = "lblFeedbackAuto";
            this.lblFeedbackAuto.Size = new System.Drawing.Size(203, 23);
            this.lblFeedbackAuto.TabIndex = 25;
            this.lblFeedbackAuto.Text = "Traiter automatiquement les retours";
            // 
            // dbstbFeedbackRemainLabelReport
            // 
            this.dbstbFeedbackRemainLabelReport.AffichageIcone = true;
            this.dbstbFeedbackRemainLabelReport.AllowDBNull = true;
            this.dbstbFeedbackRemainLabelReport.AllowManualBackColor = false;
            this.dbstbFeedbackRemainLabelReport.AutoCreation = false;
            this.dbstbFeedbackRemainLabelReport.bConfirmeCreation = true;
            this.dbstbFeedbackRemainLabelReport.Champ = "Nom";
            this.dbstbFeedbackRemainLabelReport.ChampCle = "ID";
            this.dbstbFeedbackRemainLabelReport.ChampDefaultSort = null;
            this.dbstbFeedbackRemainLabelReport.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWsRow, "feedback_stock_based_label_report_definition_id", true, DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbFeedbackRemainLabelReport.ForbiddenChar = null;
            this.dbstbFeedbackRemainLabelReport.GetValRequete = false;
            this.dbstbFeedbackRemainLabelReport.HasEmptyRow = false;
            this.dbstbFeedbackRemainLabelReport.Location = new System.Drawing.Point(235, 132);
            this.dbstbFeedbackRemainLabelReport.MandatoryField = false;
            this.dbstbFeedbackRemainLabelReport.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbFeedbackRemainLabelReport.MaxLength = 32767;
            this.dbstbFeedbackRemainLabelReport.ModeRequete = true;
            this.dbstbFeedbackRemainLabelReport.Name = "dbstbFeedbackRemainLabelReport";
            this.dbstbFeedbackRemainLabelReport.ReadOnly = false;
            this.dbstbFeedbackRemainLabelReport.Requete = null;
            this.dbstbFeedbackRemainLabelReport.SelectionLength = 0;
            this.dbstbFeedbackRemainLabelReport.SelectionStart = 0;
            this.dbstbFeedbackRemainLabelReport.SelectProfileAuto = false;
            this.dbstbFeedbackRemainLabelReport.Size = new System.Drawing.Size(266, 26);
            this.dbstbFeedbackRemainLabelReport.TabIndex = 22;
            this.dbstbFeedbackRemainLabelReport.Table = "dict_report_definition_view";
            this.dbstbFeedbackRemainLabelReport.Titre = "Etiquette de reste de stock";

            // lblFeedbackRemainLabelReport
            // 
            // 
            // 
            // 
            this.lblFeedbackRemainLabelReport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFeedbackRemainLabelReport.Location = new System.Drawing.Point(26, 134);
            this.lblFeedbackRemainLabelReport.Name = "lblFeedbackRemainLabelReport";
            this.lblFeedbackRemainLabelReport.Size = new System.Drawing.Size(203, 23);
            this.lblFeedbackRemainLabelReport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblFeedbackRemainLabelReport.TabIndex = 23;
            this.lblFeedbackRemainLabelReport.Text = "Etiquette de reste de stock";

            // dbstbPackagingLabelReport
            // 
            this.dbstbPackagingLabelReport.AffichageIcone = true;
            this.dbstbPackagingLabelReport.AllowDBNull = true;
            this.dbstbPackagingLabelReport.AllowManualBackColor = false;
            this.dbstbPackagingLabelReport.AutoCreation = false;
            this.dbstbPackagingLabelReport.bConfirmeCreation = true;
            this.dbstbPackagingLabelReport.Champ = "Nom";
            this.dbstbPackagingLabelReport.ChampCle = "ID";
            this.dbstbPackagingLabelReport.ChampDefaultSort = null;
            this.dbstbPackagingLabelReport.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWsRow, "packaging_label_report_definition_id", true, DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbPackagingLabelReport.ForbiddenChar = null;
            this.dbstbPackagingLabelReport.GetValRequete = false;
            this.dbstbPackagingLabelReport.HasEmptyRow = false;
            this.dbstbPackagingLabelReport.Location = new System.Drawing.Point(235, 168);
            this.dbstbPackagingLabelReport.MandatoryField = false;
            this.dbstbPackagingLabelReport.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbPackagingLabelReport.MaxLength = 32767;
            this.dbstbPackagingLabelReport.ModeRequete = true;
            this.dbstbPackagingLabelReport.Name = "dbstbPackagingLabelReport";
            this.dbstbPackagingLabelReport.ReadOnly = false;
            this.dbstbPackagingLabelReport.Requete = null;
            this.dbstbPackagingLabelReport.SelectionLength = 0;
            this.dbstbPackagingLabelReport.SelectionStart = 0;
            this.dbstbPackagingLabelReport.SelectProfileAuto = false;
            this.dbstbPackagingLabelReport.Size = new System.Drawing.Size(266, 26);
            this.dbstbPackagingLabelReport.TabIndex = 19;
            this.dbstbPackagingLabelReport.Table = "dict_report_definition_view";
            this.dbstbPackagingLabelReport.Titre = "Etiquette";

            // lblPackagingLabelReport
            // 
            // 
            // 
            // 
            this.lblPackagingLabelReport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPackagingLabelReport.Location = new System.Drawing.Point(26, 172);
            this.lblPackagingLabelReport.Name = "lblPackagingLabelReport";
            this.lblPackagingLabelReport.Size = new System.Drawing.Size(203, 23);
            this.lblPackagingLabelReport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblPackagingLabelReport.TabIndex = 20;
            this.lblPackagingLabelReport.Text = "Etiquette";

            // 
            // chbFeedbackAuto
            // 
            this.chbFeedbackAuto.BackColor = System.Drawing.Color.Transparent;
            this.chbFeedbackAuto.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsWsRow, "feedback_auto", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.chbFeedbackAuto.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbFeedbackAuto.CheckSignSize = new System.Drawing.Size(25, 25);
            this.chbFeedbackAuto.Location = new System.Drawing.Point(235, 205);
            this.chbFeedbackAuto.Name = "chbFeedbackAuto";
            this.chbFeedbackAuto.Size = new System.Drawing.Size(29, 32);
            this.chbFeedbackAuto.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbFeedbackAuto.TabIndex = 24;

            //
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btt);
            this.pnlMain.Controls.Add(this.btu);
            this.pnlMain.Controls.Add(this.bts);
            this.pnlMain.Controls.Add(this.tsMainTabStrip);
            this.pnlMain.Size = new System.Drawing.Size(914, 342);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.Color = System.Drawing.Color.White;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.bsWsRow).EndInit();
            this.bts.ResumeLayout(false); 
            this.btt.ResumeLayout(false);
            this.btu.ResumeLayout(false);            
            // 
            // FormModuleOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "FormModuleOptions";
            this.Size = new System.Drawing.Size(918, 545);
            this.Title = "Options du module Atelier";
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        internal ButtonX btnTransConfig;
        internal ButtonX btnPostproConfig;
        internal SpComboBox cbDllTrans;
        internal SpComboBox cbDllPostpro;
        internal LabelX lblTransmission;
        internal LabelX lblPostpro;
        /// <summary>
        /// Shown by the tiCnc tab; it also holds the three label report fields and the automatic
        /// feedback checkbox.
        /// </summary>
        private PanelEx bts;
        internal TabStrip tsMainTabStrip;
        internal TabItem tiCnc;

        /// <summary>
        /// Edits reach the current row on each property change, not only when the control is
        /// validated.
        /// </summary>
        internal BindingSource bsWsRow;
        /// <summary>
        /// Shown by the tiPackaging tab.
        /// </summary>
        private PanelEx btt;
        /// <summary>
        /// Shown by the tiFeedback tab.
        /// </summary>
        private PanelEx btu;
        internal LabelX lblLabelPrinter;
        internal PrinterSelector psLabelPrinter;
        internal TabItem tiFeedback;
        internal TabItem tiPackaging;
        internal LabelX lblPackagingLabelPrinter;
        internal PrinterSelector psPackagingLabelPrinter;
        internal DBSearchTextBox dbstbFeedbackRemainLabelReport;
        internal LabelX lblFeedbackRemainLabelReport;
        internal DBSearchTextBox dbstbPackagingLabelReport;
        internal LabelX lblPackagingLabelReport;
        internal DBSearchTextBox dbstbLabelReport;
        internal LabelX lblLabelReport;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbFeedbackAuto;
        internal LabelX lblFeedbackAuto;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbGroupByProject;
        internal LabelX lblGroupByProject;
    }
}
