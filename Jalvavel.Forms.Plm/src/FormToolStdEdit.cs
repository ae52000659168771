/*
 * Edit form for one TOS record, keyed by field NUM through the inherited key editor.
 * InitializeComponent builds the controls inside one group panel and binds each one to
 * bsToolStd_Row, so edits go into ToolStd_Row fields. The constructor calls it before any control
 * field is used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm { 

    [DesignTimeVisible(false)]
    public sealed class FormToolStdEdit : FormStandard {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        internal SPTextBox tbTOS_DES;
        /// <summary>
        /// This is the only binding source, and every bound editor here uses it. Its data source is
        /// just the type, so the controls show values only after a row instance is supplied.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsToolStd_Row;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX2;
        internal ElnoRa.Data.DBSearchTextBox dbstbGRP_ID;
        internal ElnoRa.Data.DBSearchTextBox dbstbTOL_ID;
        private DevComponents.DotNetBar.LabelX labelX6;
        internal SpIntegerInput iiTOS_QTY;
        /// <summary>
        /// Bound to TOS_STA. Each radio child holds its status code in Tag: 0, 10, 5 or 15.
        /// </summary>
        private RadioButtonPanel rbPFO_STA;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbPFO_STA15;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbPFO_STA5;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbPFO_STA10;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbPFO_STA;
        /// <summary>
        /// Its binding uses the default update mode, so TOL_ID_SRC is written on validation. The
        /// other bound editors write on each property change.
        /// </summary>
        internal ElnoRa.Data.DBSearchTextBox dbstbTOL_ID_SRC;
        private LabelX labelX1;
        private LabelX labelX4;
        internal SpComboBox cbTOS_CAT;
        internal LabelX lblParts;
        internal LongTimeSpanEdit tsiTOS_TIM;
        internal SpComboBox cbToolStdUsi;
        private LabelX lblTooling;
        internal DBSearchTextBox dbstbProjectCategory;
        internal LabelX lblProjectCategory;

        public FormToolStdEdit( ) {

            InitializeComponent( );
        }

        [System.Diagnostics.DebuggerNonUserCode( )]
        protected override void Dispose(bool disposing) {

            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormToolStdEdit));
            this.components = new System.ComponentModel.Container();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblProjectCategory = new DevComponents.DotNetBar.LabelX();
            this.dbstbProjectCategory = new ElnoRa.Data.DBSearchTextBox();
            this.cbToolStdUsi = new ElnoRa.SpComboBox();
            this.bsToolStd_Row = new System.Windows.Forms.BindingSource(this.components);
            this.lblTooling = new DevComponents.DotNetBar.LabelX();
            this.tsiTOS_TIM = new ElnoRa.LongTimeSpanEdit();
            this.cbTOS_CAT = new ElnoRa.SpComboBox();
            this.lblParts = new DevComponents.DotNetBar.LabelX();
            this.dbstbTOL_ID_SRC = new ElnoRa.Data.DBSearchTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.rbPFO_STA = new ElnoRa.RadioButtonPanel();
            this.ckbPFO_STA = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ckbPFO_STA10 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ckbPFO_STA5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ckbPFO_STA15 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.iiTOS_QTY = new ElnoRa.SpIntegerInput();
            this.dbstbTOL_ID = new ElnoRa.Data.DBSearchTextBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dbstbGRP_ID = new ElnoRa.Data.DBSearchTextBox();
            this.tbTOS_DES = new ElnoRa.SPTextBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsToolStd_Row)).BeginInit();
            this.rbPFO_STA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiTOS_QTY)).BeginInit();
            this.SuspendLayout();
            // 
            // bsToolStd_Row
            // 
            this.bsToolStd_Row.DataSource = typeof(NormeLin.Plm.ToolStd.ToolStd_Row);
            // 
            // FormRoutingEdit
            // 
            this.ActiveKey2 = false;
            this.FermetureSurAutreSaisie = true;
            this.HelpId = 168;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Consumption";
            this.MinimumSize = new System.Drawing.Size(830, 411);
            this.Name = "FormRoutingEdit";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Auto;
            this.Size = new System.Drawing.Size(830, 411);
            this.Titre = "Consumption";
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 411);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(830, 0);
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
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 411);
            // 
            // ecCle0
            // 
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "NUM";
            this.ecCle0.ChampCle = "NUM";
            this.ecCle0.Table = "TOS";
            this.ecCle0.Titre = "Consumption No.";
            // 
            // ecCle1
            // 
            this.ecCle1.Location = new System.Drawing.Point(457, 4);
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Location = new System.Drawing.Point(4, 3);
            this.lblCle0.Text = "Consumption";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Location = new System.Drawing.Point(351, 3);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 411);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 411);
            this.dockSiteBottom.Size = new System.Drawing.Size(830, 0);
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(830, 0);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(830, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 411);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(830, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 411);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(830, 0);
            // 
            // tsBtnNew
            // 
            this.tsBtnNew.Enabled = false;
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(830, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;

            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.groupPanel1);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(830, 368);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;

            //
            // groupPanel1
            //
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add( this.lblProjectCategory );
            this.groupPanel1.Controls.Add( this.dbstbProjectCategory );
            this.groupPanel1.Controls.Add( this.cbToolStdUsi );
            this.groupPanel1.Controls.Add( this.lblTooling );
            this.groupPanel1.Controls.Add( this.tsiTOS_TIM );
            this.groupPanel1.Controls.Add( this.cbTOS_CAT );
            this.groupPanel1.Controls.Add( this.lblParts );
            this.groupPanel1.Controls.Add( this.dbstbTOL_ID_SRC );
            this.groupPanel1.Controls.Add( this.labelX1 );
            this.groupPanel1.Controls.Add( this.rbPFO_STA );
            this.groupPanel1.Controls.Add( this.labelX6 );
            this.groupPanel1.Controls.Add( this.iiTOS_QTY );
            this.groupPanel1.Controls.Add( this.dbstbTOL_ID );
            this.groupPanel1.Controls.Add( this.labelX5 );
            this.groupPanel1.Controls.Add( this.labelX2 );
            this.groupPanel1.Controls.Add( this.dbstbGRP_ID );
            this.groupPanel1.Controls.Add( this.tbTOS_DES );
            this.groupPanel1.Controls.Add( this.labelX4 );
            this.groupPanel1.Controls.Add( this.labelX3 );
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point( 24, 24 );
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size( 590, 316 );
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
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 1;

            // 
            // lblProjectCategory
            // 
            this.lblProjectCategory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProjectCategory.Location = new System.Drawing.Point(11, 260);
            this.lblProjectCategory.Name = "lblProjectCategory";
            this.lblProjectCategory.Size = new System.Drawing.Size(120, 23);
            this.lblProjectCategory.TabIndex = 114;
            this.lblProjectCategory.Text = "Project Category";
            // 
            // dbstbProjectCategory
            // 
            // 
            // 
            // 
            this.dbstbProjectCategory.AffichageIcone = true;
            this.dbstbProjectCategory.AllowDBNull = true;
            this.dbstbProjectCategory.AllowManualBackColor = false;
            this.dbstbProjectCategory.AutoCreation = false;
            this.dbstbProjectCategory.bConfirmeCreation = true;
            this.dbstbProjectCategory.Champ = "TLF_ID";
            this.dbstbProjectCategory.ChampCle = "PFO_ID";
            this.dbstbProjectCategory.ChampDefaultSort = null;
            this.dbstbProjectCategory.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this.bsToolStd_Row, "PFO_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.dbstbProjectCategory.ForbiddenChar = null;
            this.dbstbProjectCategory.GetValRequete = false;
            this.dbstbProjectCategory.HasEmptyRow = false;
            this.dbstbProjectCategory.Location = new System.Drawing.Point( 134, 263 );
            this.dbstbProjectCategory.MandatoryField = false;
            this.dbstbProjectCategory.Margin = new System.Windows.Forms.Padding( 0 );
            this.dbstbProjectCategory.MaxLength = 32767;
            this.dbstbProjectCategory.ModeRequete = false;
            this.dbstbProjectCategory.Name = "dbstbProjectCategory";
            this.dbstbProjectCategory.ReadOnly = false;
            this.dbstbProjectCategory.Requete = null;
            this.dbstbProjectCategory.SelectionLength = 0;
            this.dbstbProjectCategory.SelectionStart = 0;
            this.dbstbProjectCategory.SelectProfileAuto = false;
            this.dbstbProjectCategory.Size = new System.Drawing.Size( 232, 20 );
            this.dbstbProjectCategory.TabIndex = 113;
            this.dbstbProjectCategory.Table = "PFO";
            this.dbstbProjectCategory.Titre = "Project Category";
            // 
            // cbToolStdUsi
            // 
            this.cbToolStdUsi.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedValue", this.bsToolStd_Row, "TOS_USI", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.cbToolStdUsi.DisplayMember = "Text";
            this.cbToolStdUsi.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbToolStdUsi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbToolStdUsi.ForeColor = System.Drawing.Color.Black;
            this.cbToolStdUsi.FormattingEnabled = true;
            this.cbToolStdUsi.ItemHeight = 15;
            this.cbToolStdUsi.Location = new System.Drawing.Point( 134, 232 );
            this.cbToolStdUsi.Name = "cbToolStdUsi";
            this.cbToolStdUsi.Size = new System.Drawing.Size( 232, 21 );
            this.cbToolStdUsi.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbToolStdUsi.TabIndex = 112;
            // 
            // lblTooling
            // 
            this.lblTooling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTooling.Location = new System.Drawing.Point( 11, 230 );
            this.lblTooling.Name = "lblTooling";
            this.lblTooling.Size = new System.Drawing.Size( 106, 23 );
            this.lblTooling.TabIndex = 111;
            this.lblTooling.Text = "Tooling";
            // 
            // tsiTOS_TIM
            // 
            // 
            // 
            // 
            this.tsiTOS_TIM.Border.Class = "TextBoxBorder";
            this.tsiTOS_TIM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tsiTOS_TIM.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedValue", this.bsToolStd_Row, "TOS_TIM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.tsiTOS_TIM.DisabledBackColor = System.Drawing.Color.White;
            this.tsiTOS_TIM.EditSecond = true;
            this.tsiTOS_TIM.ErrorInvalid = false;
            this.tsiTOS_TIM.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tsiTOS_TIM.FocusHighlightEnabled = true;
            this.tsiTOS_TIM.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.tsiTOS_TIM.InputChar = '_';
            this.tsiTOS_TIM.Location = new System.Drawing.Point( 134, 172 );
            this.tsiTOS_TIM.MaxLength = 9;
            this.tsiTOS_TIM.Name = "tsiTOS_TIM";
            this.tsiTOS_TIM.PreventEnterBeep = true;
            this.tsiTOS_TIM.Size = new System.Drawing.Size( 90, 20 );
            this.tsiTOS_TIM.TabIndex = 110;
            this.tsiTOS_TIM.ValueType = ElnoRa.ValueType.Int;
            // 
            // cbTOS_CAT
            // 
            this.cbTOS_CAT.DataBindings.Add( new System.Windows.Forms.Binding( "SelectedValue", this.bsToolStd_Row, "TOS_CAT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.cbTOS_CAT.DisplayMember = "NAME";
            this.cbTOS_CAT.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTOS_CAT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTOS_CAT.ForeColor = System.Drawing.Color.Black;
            this.cbTOS_CAT.FormattingEnabled = true;
            this.cbTOS_CAT.ItemHeight = 15;
            this.cbTOS_CAT.Location = new System.Drawing.Point( 134, 201 );
            this.cbTOS_CAT.Name = "cbTOS_CAT";
            this.cbTOS_CAT.Size = new System.Drawing.Size( 232, 21 );
            this.cbTOS_CAT.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbTOS_CAT.TabIndex = 6;
            this.cbTOS_CAT.ValueMember = "Value";
            // 
            // lblParts
            // 
            this.lblParts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblParts.Location = new System.Drawing.Point( 11, 200 );
            this.lblParts.Name = "lblParts";
            this.lblParts.Size = new System.Drawing.Size( 117, 23 );
            this.lblParts.TabIndex = 109;
            this.lblParts.Text = "Parts";
            // 
            // dbstbTOL_ID_SRC
            // 
            // 
            // 
            // 
            this.dbstbTOL_ID_SRC.AffichageIcone = true;
            this.dbstbTOL_ID_SRC.AllowDBNull = true;
            this.dbstbTOL_ID_SRC.AllowManualBackColor = false;
            this.dbstbTOL_ID_SRC.AutoCreation = false;
            this.dbstbTOL_ID_SRC.bConfirmeCreation = true;
            this.dbstbTOL_ID_SRC.Champ = "TLF_ID";
            this.dbstbTOL_ID_SRC.ChampCle = "TOL_ID";
            this.dbstbTOL_ID_SRC.ChampDefaultSort = null;
            this.dbstbTOL_ID_SRC.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this.bsToolStd_Row, "TOL_ID_SRC", true ) );
            this.dbstbTOL_ID_SRC.ForbiddenChar = null;
            this.dbstbTOL_ID_SRC.GetValRequete = false;
            this.dbstbTOL_ID_SRC.HasEmptyRow = false;
            this.dbstbTOL_ID_SRC.Location = new System.Drawing.Point( 134, 56 );
            this.dbstbTOL_ID_SRC.MandatoryField = false;
            this.dbstbTOL_ID_SRC.Margin = new System.Windows.Forms.Padding( 0 );
            this.dbstbTOL_ID_SRC.MaxLength = 32767;
            this.dbstbTOL_ID_SRC.ModeRequete = true;
            this.dbstbTOL_ID_SRC.Name = "dbstbTOL_ID_SRC";
            this.dbstbTOL_ID_SRC.ReadOnly = false;
            this.dbstbTOL_ID_SRC.Requete = null;
            this.dbstbTOL_ID_SRC.SelectionLength = 0;
            this.dbstbTOL_ID_SRC.SelectionStart = 0;
            this.dbstbTOL_ID_SRC.SelectProfileAuto = false;
            this.dbstbTOL_ID_SRC.Size = new System.Drawing.Size( 232, 20 );
            this.dbstbTOL_ID_SRC.TabIndex = 1;
            this.dbstbTOL_ID_SRC.Table = "TL";
            this.dbstbTOL_ID_SRC.Titre = "Machine Source";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point( 11, 55 );
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size( 117, 23 );
            this.labelX1.TabIndex = 108;
            this.labelX1.Text = "Source Machine";
            // 
            // rbPFO_STA
            // 
            this.rbPFO_STA.BackColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 255 ) ) ) ), ( ( int )( ( ( byte )( 255 ) ) ) ), ( ( int )( ( ( byte )( 255 ) ) ) ) );
            this.rbPFO_STA.CanvasColor = System.Drawing.SystemColors.Control;
            this.rbPFO_STA.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbPFO_STA.Controls.Add( this.ckbPFO_STA15 );
            this.rbPFO_STA.Controls.Add( this.ckbPFO_STA5 );
            this.rbPFO_STA.Controls.Add( this.ckbPFO_STA10 );
            this.rbPFO_STA.Controls.Add( this.ckbPFO_STA );
            this.rbPFO_STA.DataBindings.Add( new System.Windows.Forms.Binding( "Value", this.bsToolStd_Row, "TOS_STA", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.rbPFO_STA.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbPFO_STA.Location = new System.Drawing.Point( 389, 26 );
            this.rbPFO_STA.Name = "rbPFO_STA";
            this.rbPFO_STA.Size = new System.Drawing.Size( 177, 140 );
            this.rbPFO_STA.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rbPFO_STA.Style.BackColorGradientAngle = 90;
            this.rbPFO_STA.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rbPFO_STA.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbPFO_STA.Style.BorderBottomWidth = 1;
            this.rbPFO_STA.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbPFO_STA.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbPFO_STA.Style.BorderLeftWidth = 1;
            this.rbPFO_STA.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbPFO_STA.Style.BorderRightWidth = 1;
            this.rbPFO_STA.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbPFO_STA.Style.BorderTopWidth = 1;
            this.rbPFO_STA.Style.CornerDiameter = 4;
            this.rbPFO_STA.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbPFO_STA.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rbPFO_STA.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rbPFO_STA.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.rbPFO_STA.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbPFO_STA.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbPFO_STA.TabIndex = 7;
            this.rbPFO_STA.Text = "Status";
            this.rbPFO_STA.Value = 0;
            this.rbPFO_STA.ValueObject = 0;
            // 
            // ckbPFO_STA
            // 
            this.ckbPFO_STA.BackColor = System.Drawing.Color.Transparent;
            this.ckbPFO_STA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbPFO_STA.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckbPFO_STA.Checked = true;
            this.ckbPFO_STA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbPFO_STA.CheckValue = "Y";
            this.ckbPFO_STA.Location = new System.Drawing.Point( 3, 3 );
            this.ckbPFO_STA.Name = "ckbPFO_STA";
            this.ckbPFO_STA.Size = new System.Drawing.Size( 165, 23 );
            this.ckbPFO_STA.TabIndex = 0;
            this.ckbPFO_STA.Tag = "0";
            this.ckbPFO_STA.Text = "Inactive";
            // 
            // ckbPFO_STA10
            // 
            this.ckbPFO_STA10.BackColor = System.Drawing.Color.Transparent;
            this.ckbPFO_STA10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbPFO_STA10.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckbPFO_STA10.Location = new System.Drawing.Point( 3, 32 );
            this.ckbPFO_STA10.Name = "ckbPFO_STA10";
            this.ckbPFO_STA10.Size = new System.Drawing.Size( 165, 23 );
            this.ckbPFO_STA10.TabIndex = 1;
            this.ckbPFO_STA10.TabStop = false;
            this.ckbPFO_STA10.Tag = "10";
            this.ckbPFO_STA10.Text = "Confirmed";
            // 
            // ckbPFO_STA5
            // 
            this.ckbPFO_STA5.BackColor = System.Drawing.Color.Transparent;
            this.ckbPFO_STA5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbPFO_STA5.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckbPFO_STA5.Location = new System.Drawing.Point( 3, 61 );
            this.ckbPFO_STA5.Name = "ckbPFO_STA5";
            this.ckbPFO_STA5.Size = new System.Drawing.Size( 165, 23 );
            this.ckbPFO_STA5.TabIndex = 2;
            this.ckbPFO_STA5.TabStop = false;
            this.ckbPFO_STA5.Tag = "5";
            this.ckbPFO_STA5.Text = "Update Req";
            // 
            // ckbPFO_STA15
            // 
            this.ckbPFO_STA15.BackColor = System.Drawing.Color.Transparent;
            this.ckbPFO_STA15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbPFO_STA15.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckbPFO_STA15.Location = new System.Drawing.Point( 3, 90 );
            this.ckbPFO_STA15.Name = "ckbPFO_STA15";
            this.ckbPFO_STA15.Size = new System.Drawing.Size( 165, 23 );
            this.ckbPFO_STA15.TabIndex = 3;
            this.ckbPFO_STA15.TabStop = false;
            this.ckbPFO_STA15.Tag = "15";
            this.ckbPFO_STA15.Text = "Done";
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point( 11, 113 );
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size( 117, 23 );
            this.labelX6.TabIndex = 106;
            this.labelX6.Text = "Quantity";
            // 
            // iiTOS_QTY
            // 
            // 
            // 
            // 
            this.iiTOS_QTY.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiTOS_QTY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.iiTOS_QTY.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiTOS_QTY.DataBindings.Add( new System.Windows.Forms.Binding( "Value", this.bsToolStd_Row, "TOS_QTY", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.iiTOS_QTY.ShowUpDown = true;
            this.iiTOS_QTY.Location = new System.Drawing.Point( 134, 114 );
            this.iiTOS_QTY.LockUpdateCheckedObject = true;
            this.iiTOS_QTY.Name = "iiTOS_QTY";
            this.iiTOS_QTY.MinValue = 0;
            this.iiTOS_QTY.Size = new System.Drawing.Size( 90, 20 );
            this.iiTOS_QTY.TabIndex = 3;
            this.iiTOS_QTY.BackColor = System.Drawing.Color.Transparent;
            // 
            // dbstbTOL_ID
            // 
            // 
            // 
            // 
            this.dbstbTOL_ID.AffichageIcone = true;
            this.dbstbTOL_ID.AllowDBNull = true;
            this.dbstbTOL_ID.AllowManualBackColor = false;
            this.dbstbTOL_ID.AutoCreation = false;
            this.dbstbTOL_ID.bConfirmeCreation = true;
            this.dbstbTOL_ID.Champ = "TLF_ID";
            this.dbstbTOL_ID.ChampCle = "TOL_ID";
            this.dbstbTOL_ID.ChampDefaultSort = null;
            this.dbstbTOL_ID.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this.bsToolStd_Row, "TOL_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.dbstbTOL_ID.ForbiddenChar = null;
            this.dbstbTOL_ID.GetValRequete = false;
            this.dbstbTOL_ID.HasEmptyRow = false;
            this.dbstbTOL_ID.Location = new System.Drawing.Point( 134, 85 );
            this.dbstbTOL_ID.MandatoryField = false;
            this.dbstbTOL_ID.Margin = new System.Windows.Forms.Padding( 0 );
            this.dbstbTOL_ID.MaxLength = 32767;
            this.dbstbTOL_ID.ModeRequete = true;
            this.dbstbTOL_ID.Name = "dbstbTOL_ID";
            this.dbstbTOL_ID.ReadOnly = false;
            this.dbstbTOL_ID.Requete = null;
            this.dbstbTOL_ID.SelectionLength = 0;
            this.dbstbTOL_ID.SelectionStart = 0;
            this.dbstbTOL_ID.SelectProfileAuto = false;
            this.dbstbTOL_ID.Size = new System.Drawing.Size( 232, 20 );
            this.dbstbTOL_ID.TabIndex = 2;
            this.dbstbTOL_ID.Table = "TL";
            this.dbstbTOL_ID.Titre = "Machine Source";
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point( 11, 84 );
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size( 117, 23 );
            this.labelX5.TabIndex = 25;
            this.labelX5.Text = "Routing Machine";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point( 11, 26 );
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size( 117, 23 );
            this.labelX2.TabIndex = 23;
            this.labelX2.Text = "Group";
            // 
            // dbstbGRP_ID
            // 
            // 
            // 
            // 
            this.dbstbGRP_ID.AffichageIcone = true;
            this.dbstbGRP_ID.AllowDBNull = true;
            this.dbstbGRP_ID.AllowManualBackColor = false;
            this.dbstbGRP_ID.AutoCreation = false;
            this.dbstbGRP_ID.bConfirmeCreation = true;
            this.dbstbGRP_ID.Champ = "RS_ID";
            this.dbstbGRP_ID.ChampCle = "RS_ID";
            this.dbstbGRP_ID.ChampDefaultSort = null;
            this.dbstbGRP_ID.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this.bsToolStd_Row, "RS_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.dbstbGRP_ID.ForbiddenChar = null;
            this.dbstbGRP_ID.GetValRequete = false;
            this.dbstbGRP_ID.HasEmptyRow = false;
            this.dbstbGRP_ID.Location = new System.Drawing.Point( 134, 27 );
            this.dbstbGRP_ID.MandatoryField = false;
            this.dbstbGRP_ID.Margin = new System.Windows.Forms.Padding( 0 );
            this.dbstbGRP_ID.MaxLength = 32767;
            this.dbstbGRP_ID.ModeRequete = true;
            this.dbstbGRP_ID.Name = "dbstbGRP_ID";
            this.dbstbGRP_ID.ReadOnly = false;
            this.dbstbGRP_ID.Requete = null;
            this.dbstbGRP_ID.SelectionLength = 0;
            this.dbstbGRP_ID.SelectionStart = 0;
            this.dbstbGRP_ID.SelectProfileAuto = false;
            this.dbstbGRP_ID.Size = new System.Drawing.Size( 232, 20 );
            this.dbstbGRP_ID.TabIndex = 0;
            this.dbstbGRP_ID.Table = "RS";
            this.dbstbGRP_ID.Titre = "Product Category";
            // 
            // tbTOS_DES
            // 
            // 
            // 
            // 
            this.tbTOS_DES.Border.Class = "TextBoxBorder";
            this.tbTOS_DES.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbTOS_DES.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this.bsToolStd_Row, "TOS_DES", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.tbTOS_DES.DisabledBackColor = System.Drawing.Color.White;
            this.tbTOS_DES.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbTOS_DES.FocusHighlightEnabled = true;
            this.tbTOS_DES.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.tbTOS_DES.Location = new System.Drawing.Point( 134, 143 );
            this.tbTOS_DES.Name = "tbTOS_DES";
            this.tbTOS_DES.Size = new System.Drawing.Size( 209, 20 );
            this.tbTOS_DES.TabIndex = 4;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point( 11, 171 );
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size( 117, 23 );
            this.labelX4.TabIndex = 14;
            this.labelX4.Text = "Cycle Time";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point( 11, 142 );
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size( 117, 23 );
            this.labelX3.TabIndex = 14;
            this.labelX3.Text = "Description";
            // 
            // FormRoutingEdit
            // 
            ( ( System.ComponentModel.ISupportInitialize )( this.tsButtonBar ) ).EndInit();
            this.pnlRecherche.ResumeLayout( false );
            this.pnlPrincipal.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.errorProviderForm ) ).EndInit();
            this.groupPanel1.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.bsToolStd_Row ) ).EndInit();
            this.rbPFO_STA.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.iiTOS_QTY ) ).EndInit();
            this.ResumeLayout( false );

        }
    }
}
