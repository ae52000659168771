/*
 * Edits one operation type record. A BindingSource typed to OperationType_Row links the name,
 * description, duration, rubric and activation controls to that row's Name, Comment, Duration,
 * RubricId and Activated fields, and pushes edits back on each property change. The inherited
 * search key is set to the OperationType table's Name and Id columns. The Activated flag also sets
 * whether the duration and project scheduling controls are enabled.
 */
namespace Jalvavel.Forms.Plm.Feedback
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using ElnoRa;
    using ElnoRa.Data;
    using NormeLin.Base.OperationType;
    using Jalvavel.Forms;
    using Jalvavel.Forms.Base;
    using Jalvavel.Forms.Data;
    using System.Windows.Forms;

    [DesignTimeVisible(false)]
    public sealed class FormOperationType : FormStandard
    {
        /// <summary>
        /// Owns the BindingSource and the tab item, which are created with it, so disposing it
        /// releases both.
        /// </summary>
        private IContainer components = null;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpGeneral;
        /// <summary>
        /// Forces upper case as the user types, so Name is written back upper-cased.
        /// </summary>
        internal SPTextBox tbOperationTypeName;
        internal DevComponents.DotNetBar.LabelX lblDescription;
        internal SPTextBox tbOperationTypeDes;
        internal DevComponents.DotNetBar.LabelX lblOperationTypeName;
        internal BindingSource bsOperationTypeRow;
        internal DevComponents.DotNetBar.TabStrip tabStrip;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.LabelX labelX1;
        /// <summary>
        /// Ticking or unticking writes Activated at once, and the same property drives Enabled on
        /// tsiDuration and chbProjectScheduling, so unticking greys both out.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX cActivated;
        internal DevComponents.DotNetBar.LabelX lblActivated;
        internal DevComponents.DotNetBar.LabelX lblRubric;
        /// <summary>
        /// Writes its SelectedValue into RubricId; AllowDBNull lets the rubric be left empty.
        /// </summary>
        internal DBSearchTextBox dbstbRubric;
        /// <summary>
        /// Bound with ValueType.Ticks, so the duration is edited as a tick count.
        /// </summary>
        internal ElnoRa.LongTimeSpanEdit tsiDuration;
        internal DevComponents.DotNetBar.LabelX lblProjectScheduling;
        /// <summary>
        /// Kept hidden together with its label.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbProjectScheduling;

        public FormOperationType()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false, owned components are left alone.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Always runs, so FormStandard releases its inherited controls too.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: it sets up controls inherited from FormStandard, such as the search
        /// key, the button bar and the dock sites, along with this form's own fields, so the
        /// constructor must call it before anything touches them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.gpGeneral = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbProjectScheduling = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOperationTypeRow = new BindingSource(this.components);
            this.lblProjectScheduling = new DevComponents.DotNetBar.LabelX();
            this.tsiDuration = new ElnoRa.LongTimeSpanEdit();
            this.lblRubric = new DevComponents.DotNetBar.LabelX();
            this.dbstbRubric = new ElnoRa.Data.DBSearchTextBox();
            this.cActivated = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblActivated = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbOperationTypeName = new ElnoRa.SPTextBox();
            this.lblDescription = new DevComponents.DotNetBar.LabelX();
            this.tbOperationTypeDes = new ElnoRa.SPTextBox();
            this.lblOperationTypeName = new DevComponents.DotNetBar.LabelX();
            this.tabStrip = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.gpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOperationTypeRow)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.SuspendLayout();
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 475);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(745, 0);
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 475);
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(745, 0);
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(745, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 475);
            this.dockSiteRight.Location = new System.Drawing.Point(745, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 475);
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 475);
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 475);
            this.dockSiteBottom.Size = new System.Drawing.Size(745, 0);
            this.dockSiteTop.Size = new System.Drawing.Size(745, 0);
            this.tsButtonBar.Size = new System.Drawing.Size(745, 43);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tabStrip);
            this.pnlRecherche.Size = new System.Drawing.Size(745, 30);
            this.pnlRecherche.Style.Alignment = StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            //
            // ecCle0
            //
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "Name";
            this.ecCle0.ChampCle = "Id";
            this.ecCle0.TabIndex = 1;
            this.ecCle0.Table = "OperationType";
            this.ecCle0.Titre = "Intitulé";
            //
            // gpGeneral
            //
            this.gpGeneral.BackColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.gpGeneral.CanvasColor = SystemColors.Control;
            this.gpGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpGeneral.Controls.Add(this.chbProjectScheduling);
            this.gpGeneral.Controls.Add(this.lblProjectScheduling);
            this.gpGeneral.Controls.Add(this.tsiDuration);
            this.gpGeneral.Controls.Add(this.lblRubric);
            this.gpGeneral.Controls.Add(this.dbstbRubric);
            this.gpGeneral.Controls.Add(this.cActivated);
            this.gpGeneral.Controls.Add(this.lblActivated);
            this.gpGeneral.Controls.Add(this.labelX1);
            this.gpGeneral.Controls.Add(this.tbOperationTypeName);
            this.gpGeneral.Controls.Add(this.lblDescription);
            this.gpGeneral.Controls.Add(this.tbOperationTypeDes);
            this.gpGeneral.Controls.Add(this.lblOperationTypeName);
            this.gpGeneral.DisabledBackColor = Color.Empty;
            this.gpGeneral.Location = new System.Drawing.Point(20, 20);
            this.gpGeneral.Name = "gpGeneral";
            this.gpGeneral.Size = new System.Drawing.Size(367, 215);
            this.gpGeneral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpGeneral.Style.BackColorGradientAngle = 90;
            this.gpGeneral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpGeneral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderBottomWidth = 1;
            this.gpGeneral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpGeneral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderLeftWidth = 1;
            this.gpGeneral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderRightWidth = 1;
            this.gpGeneral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderTopWidth = 1;
            this.gpGeneral.Style.CornerDiameter = 4;
            this.gpGeneral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpGeneral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpGeneral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpGeneral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.TabIndex = 0;
            this.tabStrip.Tabs.Add(this.tiGeneral);
            //
            // chbProjectScheduling
            //
            this.chbProjectScheduling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbProjectScheduling.DataBindings.Add(new Binding("Enabled", this.bsOperationTypeRow, "Activated", true));
            this.chbProjectScheduling.Location = new System.Drawing.Point(134, 136);
            this.chbProjectScheduling.Name = "chbProjectScheduling";
            this.chbProjectScheduling.Size = new System.Drawing.Size(100, 23);
            this.chbProjectScheduling.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbProjectScheduling.TabIndex = 34;
            this.chbProjectScheduling.Visible = false;
            this.bsOperationTypeRow.DataSource = typeof(OperationType_Row);
            this.lblProjectScheduling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProjectScheduling.Location = new System.Drawing.Point(11, 136);
            this.lblProjectScheduling.Name = "lblProjectScheduling";
            this.lblProjectScheduling.Size = new System.Drawing.Size(121, 23);
            this.lblProjectScheduling.TabIndex = 35;
            this.lblProjectScheduling.Text = "Pro&jectScheduling";
            this.lblProjectScheduling.Visible = false;
            //
            // tsiDuration
            //
            this.tsiDuration.Border.Class = "TextBoxBorder";
            this.tsiDuration.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tsiDuration.DataBindings.Add(new Binding("BindableValue", this.bsOperationTypeRow, "Duration", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tsiDuration.DataBindings.Add(new Binding("Enabled", this.bsOperationTypeRow, "Activated", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tsiDuration.DisabledBackColor = Color.White;
            this.tsiDuration.EditSecond = true;
            this.tsiDuration.ErrorInvalid = false;
            this.tsiDuration.FocusHighlightColor = SystemColors.Window;
            this.tsiDuration.FocusHighlightEnabled = true;
            this.tsiDuration.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tsiDuration.InputChar = '_';
            this.tsiDuration.Location = new System.Drawing.Point(134, 77);
            this.tsiDuration.MaxLength = 10;
            this.tsiDuration.Name = "tsiDuration";
            this.tsiDuration.PreventEnterBeep = true;
            this.tsiDuration.Size = new System.Drawing.Size(209, 20);
            this.tsiDuration.TabIndex = 33;
            this.tsiDuration.ValueType = ElnoRa.ValueType.Ticks;
            //
            // lblRubric
            //
            this.lblRubric.BackColor = Color.Transparent;
            this.lblRubric.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRubric.Location = new System.Drawing.Point(10, 105);
            this.lblRubric.Name = "lblRubric";
            this.lblRubric.Size = new System.Drawing.Size(75, 23);
            this.lblRubric.TabIndex = 32;
            this.lblRubric.Text = "Ru&bric";
            //
            // dbstbRubric
            //
            this.dbstbRubric.AffichageIcone = true;
            this.dbstbRubric.AllowDBNull = true;
            this.dbstbRubric.AllowManualBackColor = false;
            this.dbstbRubric.AutoCreation = true;
            this.dbstbRubric.bConfirmeCreation = true;
            this.dbstbRubric.Champ = "Identifier";
            this.dbstbRubric.ChampCle = "Id";
            this.dbstbRubric.ChampDefaultSort = null;
            this.dbstbRubric.DataBindings.Add(new Binding("SelectedValue", this.bsOperationTypeRow, "RubricId", true, DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbRubric.ForbiddenChar = null;
            this.dbstbRubric.GetValRequete = false;
            this.dbstbRubric.HasEmptyRow = false;
            this.dbstbRubric.Location = new System.Drawing.Point(134, 106);
            this.dbstbRubric.MandatoryField = false;
            this.dbstbRubric.Margin = new Padding(0);
            this.dbstbRubric.MaxLength = 0x7fff;
            this.dbstbRubric.ModeRequete = false;
            this.dbstbRubric.Name = "dbstbRubric";
            this.dbstbRubric.ReadOnly = false;
            this.dbstbRubric.Requete = null;
            this.dbstbRubric.SelectionLength = 0;
            this.dbstbRubric.SelectionStart = 0;
            this.dbstbRubric.SelectProfileAuto = false;
            this.dbstbRubric.Size = new System.Drawing.Size(209, 20);
            this.dbstbRubric.TabIndex = 4;
            this.dbstbRubric.Table = "OperationType";
            this.dbstbRubric.Titre = "Ru&bric";
            //
            // cActivated
            //
            this.cActivated.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cActivated.DataBindings.Add(new Binding("Checked", this.bsOperationTypeRow, "Activated", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cActivated.Location = new System.Drawing.Point(134, 165);
            this.cActivated.Name = "cActivated";
            this.cActivated.Size = new System.Drawing.Size(100, 23);
            this.cActivated.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cActivated.TabIndex = 5;
            this.lblActivated.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActivated.Location = new System.Drawing.Point(11, 165);
            this.lblActivated.Name = "lblActivated";
            this.lblActivated.Size = new System.Drawing.Size(121, 23);
            this.lblActivated.TabIndex = 30;
            this.lblActivated.Text = "Activé";
            //
            // labelX1
            //
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(11, 76);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(121, 23);
            this.labelX1.TabIndex = 5;
            this.labelX1.Text = "Durée";
            //
            // tbOperationTypeName
            //
            this.tbOperationTypeName.Border.Class = "TextBoxBorder";
            this.tbOperationTypeName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOperationTypeName.CharacterCasing = CharacterCasing.Upper;
            this.tbOperationTypeName.DataBindings.Add(new Binding("Text", this.bsOperationTypeRow, "Name", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbOperationTypeName.DisabledBackColor = Color.White;
            this.tbOperationTypeName.FocusHighlightColor = SystemColors.Window;
            this.tbOperationTypeName.FocusHighlightEnabled = true;
            this.tbOperationTypeName.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbOperationTypeName.Location = new System.Drawing.Point(134, 19);
            this.tbOperationTypeName.Name = "tbOperationTypeName";
            this.tbOperationTypeName.Size = new System.Drawing.Size(209, 20);
            this.tbOperationTypeName.TabIndex = 1;
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new System.Drawing.Point(11, 47);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(121, 23);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "&Description";
            //
            // tbOperationTypeDes
            //
            this.tbOperationTypeDes.Border.Class = "TextBoxBorder";
            this.tbOperationTypeDes.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOperationTypeDes.DataBindings.Add(new Binding("Text", this.bsOperationTypeRow, "Comment", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbOperationTypeDes.DisabledBackColor = Color.White;
            this.tbOperationTypeDes.FocusHighlightColor = SystemColors.Window;
            this.tbOperationTypeDes.FocusHighlightEnabled = true;
            this.tbOperationTypeDes.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbOperationTypeDes.Location = new System.Drawing.Point(134, 48);
            this.tbOperationTypeDes.Name = "tbOperationTypeDes";
            this.tbOperationTypeDes.Size = new System.Drawing.Size(209, 20);
            this.tbOperationTypeDes.TabIndex = 2;
            this.lblOperationTypeName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOperationTypeName.Location = new System.Drawing.Point(11, 18);
            this.lblOperationTypeName.Name = "lblOperationTypeName";
            this.lblOperationTypeName.Size = new System.Drawing.Size(121, 23);
            this.lblOperationTypeName.TabIndex = 0;
            this.lblOperationTypeName.Text = "Intitulé";
            //
            // tabStrip
            //
            this.tabStrip.AutoHideSystemBox = true;
            this.tabStrip.AutoSelectAttachedControl = true;
            this.tabStrip.CanReorderTabs = false;
            this.tabStrip.Cursor = Cursors.Default;
            this.tabStrip.Dock = DockStyle.Top;
            this.tabStrip.ForeColor = Color.Black;
            this.tabStrip.Location = new System.Drawing.Point(20, 20);
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.SelectedTab = this.tiGeneral;
            this.tabStrip.SelectedTabFont = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.tabStrip.Size = new System.Drawing.Size(705, 22);
            this.tabStrip.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005Dock;
            this.tabStrip.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabStrip.TabIndex = 0;
            this.tabStrip.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "&Général";
            this.tabStrip.ColorScheme.TabBackground = Color.Transparent;
            this.tabStrip.ColorScheme.TabBackground2 = Color.Transparent;
            this.tabStrip.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] { new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(0xd7, 230, 0xf9), 0f), new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(0xc7, 220, 0xf8), 0.45f), new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(0xb3, 0xd0, 0xf5), 0.45f), new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(0xd7, 0xe5, 0xf7), 1f) });
            this.tabStrip.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] { new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(0xff, 0xfd, 0xeb), 0f), new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(0xff, 0xec, 0xa8), 0.45f), new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(0xff, 0xda, 0x59), 0.45f), new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(0xff, 230, 0x8d), 1f) });
            this.tabStrip.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] { new DevComponents.DotNetBar.BackgroundColorBlend(Color.White, 0f), new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(0xfd, 0xfd, 0xfe), 0.45f), new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(0xfd, 0xfd, 0xfe), 0.45f), new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(0xfd, 0xfd, 0xfe), 1f) });
            this.tabStrip.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tabStrip.CloseButtonVisible = false;
            //
            // pnlGeneral
            //
            this.pnlGeneral.CanvasColor = SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.gpGeneral);
            this.pnlGeneral.DisabledBackColor = Color.Empty;
            this.pnlGeneral.Dock = DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(20, 42);
            this.pnlGeneral.MinimumSize = new System.Drawing.Size(703, 167);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(705, 340);
            this.pnlGeneral.Style.Alignment = StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 1;
            this.ActiveKey2 = false;
            base.HelpId = 230;
            this.MinimumSize = new Size(745, 475);
            this.LabelKey1 = "Intitulé";
            this.Name = "FormOperationType";
            this.Size = new Size(745, 475);
            this.Titre = "Intitulé";
            this.pnlPrincipal.Padding = new Padding(20);
            this.pnlPrincipal.Size = new Size(745, 402);
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Intitulé";
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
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
            this.gpGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOperationTypeRow)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
