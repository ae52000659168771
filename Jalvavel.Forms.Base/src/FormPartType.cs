/*
 * Builds an edit form for part-type records: a single tab shows a panel with two uppercase text
 * boxes bound to the PartTypeId and Description of a Part_Type_Row, with the key set to PartTypeId
 * of table Part_Type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using NormeLin.Base.Part_Type;
using VelviLor;


namespace Jalvavel.Forms.Base
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormPartType: FormStandard
    {
        public FormPartType()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Frees the components container, which owns the binding source and tab item, only on
        /// explicit disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and initialization are suspended first and resumed at the end, so controls lay
        /// out once after every property is set.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPartType));
            this.pnlGeneral = new global::DevComponents.DotNetBar.PanelEx();
            this.pnlDonnees = new global::DevComponents.DotNetBar.PanelEx();
            this.groupPanelGeneral = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbDesc = new global::ElnoRa.SPTextBox();
            this.partType_RowBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tbType = new global::ElnoRa.SPTextBox();
            this.labelX2 = new global::DevComponents.DotNetBar.LabelX();
            this.labelX1 = new global::DevComponents.DotNetBar.LabelX();
            this.tsGeneral = new global::DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new global::DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlGeneral.SuspendLayout();

            this.pnlDonnees.SuspendLayout();
            this.groupPanelGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.partType_RowBindingSource)).BeginInit();

            this.SuspendLayout();
            // 
            // tsGeneral
            // 
            this.tsGeneral.Size = new System.Drawing.Size(793, 27);
            this.tsGeneral.Style = global::DevComponents.DotNetBar.eTabStripStyle.BrowserTabReversed;
            this.tsGeneral.TabAlignment = global::DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 17;
            this.tsGeneral.TabLayoutType = global::DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.CloseButtonVisible = true;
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
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.Controls.Add(this.pnlDonnees);
            this.pnlGeneral.Controls.Add(this.tsGeneral);
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Location = new System.Drawing.Point(1, 1);
            this.pnlGeneral.Name = "pnlPrincipal";
            this.pnlGeneral.Padding = new System.Windows.Forms.Padding(20);
            this.pnlGeneral.Size = new System.Drawing.Size(833, 295);
            this.pnlGeneral.TabIndex = 22;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Size = new System.Drawing.Size(835, 297);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(835, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(835, 43);
            // 
            // FormPartType
            // 
            this.ActiveKey2 = false;

            this.dockSiteTop.Size = new System.Drawing.Size(835, 0);
            this.dockSiteRight.Location = new System.Drawing.Point(835, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 370);
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 370);
            this.dockSiteBottom.Size = new System.Drawing.Size(835, 0);
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 370);
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 370);
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(835, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 370);
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(835, 0);
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 370);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(835, 0);

            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "PartTypeId";
            this.ecCle0.ChampCle = "PartTypeId";
            this.ecCle0.Table = "Part_Type";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Type";
            this.MinimumSize = new System.Drawing.Size(835, 370);
            this.Name = "FormPartType";
            this.Size = new System.Drawing.Size(835, 370);
            this.Titre = "Type";
            this.UseToolsMenu = false;
            // 
            // tbDesc
            // 
            this.tbDesc.Border.Class = "TextBoxBorder";
            this.tbDesc.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDesc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbDesc.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.partType_RowBindingSource, "Description", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDesc.DisabledBackColor = System.Drawing.Color.White;
            this.tbDesc.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDesc.FocusHighlightEnabled = true;
            this.tbDesc.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            this.tbDesc.Location = new System.Drawing.Point(133, 57);
            this.tbDesc.Name = "tbDesc";
            this.tbDesc.Size = new System.Drawing.Size(207, 20);
            this.tbDesc.TabIndex = 3;
            // 
            // partType_RowBindingSource
            // 
            this.partType_RowBindingSource.DataSource = typeof(global::NormeLin.Base.Part_Type.Part_Type_Row);
            // 
            // tbType
            // 
            this.tbType.Border.Class = "TextBoxBorder";
            this.tbType.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbType.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbType.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.partType_RowBindingSource, "PartTypeId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbType.DisabledBackColor = System.Drawing.Color.White;
            this.tbType.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbType.FocusHighlightEnabled = true;
            this.tbType.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            this.tbType.Location = new System.Drawing.Point(133, 23);
            this.tbType.Name = "tbType";
            this.tbType.Size = new System.Drawing.Size(207, 20);
            this.tbType.TabIndex = 1;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(11, 56);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(118, 23);
            this.labelX2.TabIndex = 2;
            this.labelX2.Text = "Description";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(11, 22);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(118, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Type";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlDonnees;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // 
            // pnlDonnees
            // 
            this.pnlDonnees.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDonnees.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDonnees.Size = new System.Drawing.Size(793, 228);
            this.pnlDonnees.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDonnees.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDonnees.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDonnees.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDonnees.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDonnees.Style.GradientAngle = 90;
            this.pnlDonnees.TabIndex = 0;
            this.pnlDonnees.Controls.Add(this.groupPanelGeneral);
            this.pnlDonnees.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDonnees.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDonnees.Location = new System.Drawing.Point(20, 47);
            this.pnlDonnees.Name = "pnlDonnees";
            // 
            // groupPanelGeneral
            // 
            this.groupPanelGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanelGeneral.Controls.Add(this.tbDesc);
            this.groupPanelGeneral.Controls.Add(this.tbType);
            this.groupPanelGeneral.Controls.Add(this.labelX2);
            this.groupPanelGeneral.Controls.Add(this.labelX1);
            this.groupPanelGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelGeneral.Location = new System.Drawing.Point(20, 20);
            this.groupPanelGeneral.Name = "includeGroupPanel1";
            this.groupPanelGeneral.Size = new System.Drawing.Size(367, 123);
            this.groupPanelGeneral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelGeneral.Style.BackColorGradientAngle = 90;
            this.groupPanelGeneral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelGeneral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelGeneral.Style.BorderBottomWidth = 1;
            this.groupPanelGeneral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelGeneral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelGeneral.Style.BorderLeftWidth = 1;
            this.groupPanelGeneral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelGeneral.Style.BorderRightWidth = 1;
            this.groupPanelGeneral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelGeneral.Style.BorderTopWidth = 1;
            this.groupPanelGeneral.Style.CornerDiameter = 4;
            this.groupPanelGeneral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelGeneral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelGeneral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelGeneral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelGeneral.TabIndex = 0;

            this.groupPanelGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.groupPanelGeneral.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Type";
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
            this.pnlGeneral.ResumeLayout(false);
            this.pnlDonnees.ResumeLayout(false);
            this.groupPanelGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.partType_RowBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
        private System.ComponentModel.IContainer components;
        private global::DevComponents.DotNetBar.PanelEx pnlGeneral;
        private global::DevComponents.DotNetBar.Controls.GroupPanel groupPanelGeneral;
        internal global::ElnoRa.SPTextBox tbDesc;
        internal global::ElnoRa.SPTextBox tbType;
        private global::DevComponents.DotNetBar.LabelX labelX2;
        private global::DevComponents.DotNetBar.LabelX labelX1;
        internal System.Windows.Forms.BindingSource partType_RowBindingSource;
        internal global::DevComponents.DotNetBar.TabStrip tsGeneral;
        internal global::DevComponents.DotNetBar.TabItem tiGeneral;
        private global::DevComponents.DotNetBar.PanelEx pnlDonnees;
    }
}
