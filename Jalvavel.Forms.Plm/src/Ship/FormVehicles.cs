/*
 * A vehicle editing screen built on FormStandard, which supplies the toolbar, search panel, key
 * fields and dock sites. InitializeComponent fills the inherited panels, points the two search
 * keys at their tables and columns, and places the name, class, registration and type controls,
 * each bound through bsVehicle_Row.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using ElnoRa;
using ElnoRa.Data;
using NormeLin.Plm.Ship.Vehicle;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Ship
{
    [DesignTimeVisible(false)]
    public class FormVehicles : FormStandard
    {
        // Methods
        public FormVehicles()
        {
            this.InitializeComponent();
        }
        
        // Fields
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        /// <summary>
        /// Its DataSource is the Vehicle_Row type, which gives the bindings their column names.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsVehicle_Row;
        internal DevComponents.DotNetBar.LabelX lblName;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpSpecs;
        internal SPTextBox tbxVHC_NAM;
        internal DevComponents.DotNetBar.LabelX lblVHC_IMM2;
        internal DevComponents.DotNetBar.LabelX lblClass;
        internal DBSearchTextBox tbVHC_CLS;
        internal SPTextBox tbVHC_IMM;
        internal DevComponents.DotNetBar.LabelX lblVHC_IMM;
        internal SPTextBox tbVHC_IMM2;
        internal SpComboBox cbType;
        internal DevComponents.DotNetBar.LabelX lblType;

        protected override void Dispose(bool disposing)
        {
            // components holds bsVehicle_Row, so disposing it also releases the binding source.
            if (disposing)
                if (this.components != null)
                    this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(…, 0) moves a control to the front, so pnlPrincipal, set last, ends
        /// at index 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.Forms.Plm.Ship.FormVehicles));
            this.components = new System.ComponentModel.Container();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbxVHC_NAM = new ElnoRa.SPTextBox();
            this.bsVehicle_Row = new System.Windows.Forms.BindingSource(this.components);
            this.gpSpecs = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbType = new ElnoRa.SpComboBox();
            this.lblType = new DevComponents.DotNetBar.LabelX();
            this.tbVHC_IMM2 = new ElnoRa.SPTextBox();
            this.tbVHC_IMM = new ElnoRa.SPTextBox();
            this.lblVHC_IMM = new DevComponents.DotNetBar.LabelX();
            this.lblVHC_IMM2 = new DevComponents.DotNetBar.LabelX();
            this.lblClass = new DevComponents.DotNetBar.LabelX();
            this.tbVHC_CLS = new ElnoRa.Data.DBSearchTextBox();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize) this.tsButtonBar).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.errorProviderForm).BeginInit();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.bsVehicle_Row).BeginInit();
            this.gpSpecs.SuspendLayout();
            base.SuspendLayout();
            this.tsButtonBar.Size = new System.Drawing.Size(0x360, 0x2b);
            this.pnlRecherche.Size = new System.Drawing.Size(0x360, 30);
            this.pnlPrincipal.Controls.Add(this.groupPanel1);
            this.pnlPrincipal.Size = new System.Drawing.Size(0x360, 270);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Code";
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "Designation";
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "VHC_NAM";
            this.ecCle1.ChampCle = "VHC_NUM";
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = "vehicle";
            this.ecCle1.Titre = "Designation";
            this.dockSiteTop.Size = new System.Drawing.Size(0x360, 0);
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 0x157);
            this.dockSiteBottom.Size = new System.Drawing.Size(0x360, 0);
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 0x157);
            this.dockSiteRight.Location = new System.Drawing.Point(0x360, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 0x157);
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 0x157);
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(0x360, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 0x157);
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(0x360, 0);
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 0x157);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(0x360, 0);
            this.ecCle0.Champ = "VHC_COD";
            this.ecCle0.ChampCle = "VHC_ID";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "vhc";
            this.ecCle0.Titre = "Code";
            this.tbVHC_CLS.MaxLength = 0x7fff;
            this.tbVHC_CLS.ModeRequete = false;
            this.tbVHC_CLS.Name = "tbVHC_CLS";
            this.tbVHC_CLS.ReadOnly = false;
            this.tbVHC_CLS.Requete = null;
            this.tbVHC_CLS.SelectionLength = 0;
            this.tbVHC_CLS.SelectionStart = 0;
            this.tbVHC_CLS.SelectProfileAuto = false;
            this.tbVHC_CLS.Size = new System.Drawing.Size(0xf2, 20);
            this.tbVHC_CLS.TabIndex = 1;
            this.tbVHC_CLS.Table = "vcls";
            this.tbVHC_CLS.Titre = "Classe de véhicule";
            this.lblName.AutoSize = true;
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Location = new System.Drawing.Point(11, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(0x1a, 15);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "AAA";
            base.HelpId = 0x63;
            base.Icon = (System.Drawing.Icon) manager.GetObject("$this.Icon");
            base.LabelKey1 = "Code";
            base.LabelKey2 = "Designation";
            this.MinimumSize = new System.Drawing.Size(0x360, 0x157);
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(0xff, 0xff, 0xff);
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.tbxVHC_NAM);
            this.groupPanel1.Controls.Add(this.gpSpecs);
            this.groupPanel1.Controls.Add(this.lblName);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(10, 13);
            this.groupPanel1.Margin = new System.Windows.Forms.Padding(10);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.groupPanel1.Size = new System.Drawing.Size(640, 0xf8);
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
            this.groupPanel1.TabIndex = 0;
            this.tbxVHC_NAM.Border.Class = "TextBoxBorder";
            this.tbxVHC_NAM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxVHC_NAM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxVHC_NAM.DataBindings.Add(new System.Windows.Forms.Binding("SPToolTip", this.bsVehicle_Row, "VHC_NAM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxVHC_NAM.DisabledBackColor = System.Drawing.Color.White;
            this.tbxVHC_NAM.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxVHC_NAM.FocusHighlightEnabled = true;
            this.tbxVHC_NAM.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbxVHC_NAM.Location = new System.Drawing.Point(0x4d, 9);
            this.tbxVHC_NAM.Name = "tbxVHC_NAM";
            this.tbxVHC_NAM.Size = new System.Drawing.Size(0xd0, 20);
            this.tbxVHC_NAM.TabIndex = 0;
            this.bsVehicle_Row.DataSource = typeof(NormeLin.Plm.Ship.Vehicle.Vehicle_Row);
            this.gpSpecs.BackColor = System.Drawing.Color.FromArgb(0xff, 0xff, 0xff);
            this.gpSpecs.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSpecs.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpSpecs.Controls.Add(this.cbType);
            this.gpSpecs.Controls.Add(this.lblType);
            this.gpSpecs.Controls.Add(this.tbVHC_IMM2);
            this.gpSpecs.Controls.Add(this.tbVHC_IMM);
            this.gpSpecs.Controls.Add(this.lblVHC_IMM);
            this.gpSpecs.Controls.Add(this.lblVHC_IMM2);
            this.gpSpecs.Controls.Add(this.lblClass);
            this.gpSpecs.Controls.Add(this.tbVHC_CLS);
            this.gpSpecs.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpSpecs.Location = new System.Drawing.Point(13, 0x30);
            this.gpSpecs.Name = "gpSpecs";
            this.gpSpecs.Size = new System.Drawing.Size(600, 0xb7);
            this.gpSpecs.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpSpecs.Style.BackColorGradientAngle = 90;
            this.gpSpecs.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpSpecs.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSpecs.Style.BorderBottomWidth = 1;
            this.gpSpecs.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpSpecs.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSpecs.Style.BorderLeftWidth = 1;
            this.gpSpecs.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSpecs.Style.BorderRightWidth = 1;
            this.gpSpecs.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSpecs.Style.BorderTopWidth = 1;
            this.gpSpecs.Style.CornerDiameter = 4;
            this.gpSpecs.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSpecs.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpSpecs.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpSpecs.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpSpecs.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSpecs.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSpecs.TabIndex = 1;
            this.gpSpecs.Text = "Specifications";
            this.cbType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsVehicle_Row, "VHC_TYP", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbType.DisplayMember = "Text";
            this.cbType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.ForeColor = System.Drawing.Color.Black;
            this.cbType.FormattingEnabled = true;
            this.cbType.ItemHeight = 14;
            this.cbType.Location = new System.Drawing.Point(0xd4, 0x6a);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(220, 20);
            this.cbType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbType.TabIndex = 7;
            this.cbType.ValueMember = "Value";
            this.lblType.AutoSize = true;
            this.lblType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblType.Location = new System.Drawing.Point(0x11, 0x6d);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(0x1f, 15);
            this.lblType.TabIndex = 6;
            this.lblType.Text = "Type";
            this.tbVHC_IMM2.Border.Class = "TextBoxBorder";
            this.tbVHC_IMM2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbVHC_IMM2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbVHC_IMM2.DataBindings.Add(new System.Windows.Forms.Binding("SPToolTip", this.bsVehicle_Row, "VHC_IMM2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbVHC_IMM2.DisabledBackColor = System.Drawing.Color.White;
            this.tbVHC_IMM2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbVHC_IMM2.FocusHighlightEnabled = true;
            this.tbVHC_IMM2.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbVHC_IMM2.Location = new System.Drawing.Point(0xd4, 0x4a);
            this.tbVHC_IMM2.Name = "tbVHC_IMM2";
            this.tbVHC_IMM2.Size = new System.Drawing.Size(220, 20);
            this.tbVHC_IMM2.TabIndex = 5;
            this.tbVHC_IMM.Border.Class = "TextBoxBorder";
            this.tbVHC_IMM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbVHC_IMM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbVHC_IMM.DataBindings.Add(new System.Windows.Forms.Binding("SPToolTip", this.bsVehicle_Row, "VHC_IMM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbVHC_IMM.DisabledBackColor = System.Drawing.Color.White;
            this.tbVHC_IMM.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbVHC_IMM.FocusHighlightEnabled = true;
            this.tbVHC_IMM.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbVHC_IMM.Location = new System.Drawing.Point(0xd4, 0x2a);
            this.tbVHC_IMM.Name = "tbVHC_IMM";
            this.tbVHC_IMM.Size = new System.Drawing.Size(220, 20);
            this.tbVHC_IMM.TabIndex = 3;
            this.lblVHC_IMM.AutoSize = true;
            this.lblVHC_IMM.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVHC_IMM.Location = new System.Drawing.Point(0x11, 0x2d);
            this.lblVHC_IMM.Name = "lblVHC_IMM";
            this.lblVHC_IMM.Size = new System.Drawing.Size(0x69, 15);
            this.lblVHC_IMM.TabIndex = 2;
            this.lblVHC_IMM.Text = "Siret / Immatriculation";
            this.lblVHC_IMM2.AutoSize = true;
            this.lblVHC_IMM2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVHC_IMM2.Location = new System.Drawing.Point(0x11, 0x4d);
            this.lblVHC_IMM2.Name = "lblVHC_IMM2";
            this.lblVHC_IMM2.Size = new System.Drawing.Size(0xa2, 15);
            this.lblVHC_IMM2.TabIndex = 4;
            this.lblVHC_IMM2.Text = "Siret / Immatriculation (Deuxième)";
            this.lblClass.AutoSize = true;
            this.lblClass.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblClass.Location = new System.Drawing.Point(0x11, 13);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(0x68, 15);
            this.lblClass.TabIndex = 0;
            this.lblClass.Text = "Classe de véhicule";
            this.tbVHC_CLS.AffichageIcone = true;
            this.tbVHC_CLS.AllowDBNull = true;
            this.tbVHC_CLS.AllowManualBackColor = false;
            this.tbVHC_CLS.AutoCreation = false;
            this.tbVHC_CLS.bConfirmeCreation = true;
            this.tbVHC_CLS.Champ = "VCL_NAM";
            this.tbVHC_CLS.ChampCle = "VHC_CLS";
            this.tbVHC_CLS.ChampDefaultSort = null;
            this.tbVHC_CLS.DataBindings.Add(new System.Windows.Forms.Binding("SPToolTip", this.bsVehicle_Row, "VHC_CLS", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbVHC_CLS.ForbiddenChar = null;
            this.tbVHC_CLS.GetValRequete = false;
            this.tbVHC_CLS.HasEmptyRow = false;
            this.tbVHC_CLS.Location = new System.Drawing.Point(0xd4, 10);
            this.tbVHC_CLS.MandatoryField = false;
            this.tbVHC_CLS.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FormVehicles";
            this.Size = new System.Drawing.Size(0x360, 0x157);
            this.Titre = "Designation";
            this.UseToolsMenu = false;
            base.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            base.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            base.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            base.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            base.Controls.SetChildIndex(this.dockSiteRight, 0);
            base.Controls.SetChildIndex(this.dockSiteLeft, 0);
            base.Controls.SetChildIndex(this.dockSiteBottom, 0);
            base.Controls.SetChildIndex(this.dockSiteTop, 0);
            base.Controls.SetChildIndex(this.tsButtonBar, 0);
            base.Controls.SetChildIndex(this.pnlRecherche, 0);
            base.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize) this.tsButtonBar).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) this.errorProviderForm).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) this.bsVehicle_Row).EndInit();
            this.gpSpecs.ResumeLayout(false);
            this.gpSpecs.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
