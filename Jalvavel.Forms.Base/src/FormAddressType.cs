/*
 * Defines the screen for editing one address-type record. Its only data field is an upper-case
 * text box bound through bsAddressType to the ADR_TYP_NAM column, placed in a group panel inside
 * the inherited main panel. The inherited key selector ecCle0 is pointed at table ADDRESS_TYPE,
 * shows ADR_TYP_NAM, is keyed by ADR_TYP_ID and has AutoCreation on.
 */
#define TRACE

namespace Jalvavel.Forms.Base
{
    using ElnoRa;
    using Jalvavel.Forms.Data;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [global::System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormAddressType : FormStandard
    {
        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public FormAddressType()
        {
            this.InitializeComponent();
        }

        #endregion Constructeur

        #region Méthodes

        /// <summary>
        /// Libère les ressources utilisées.
        /// </summary>
        /// <param name="disposing">
        /// Valeur qui indique si les ressources managées doivent être libérées ; <see langword="false"/> pour libérer uniquement les ressources natives.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components stays null until InitializeComponent runs, so this check covers
                // disposal of a form whose initialization failed.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Méthodes

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Champ

        private DevComponents.DotNetBar.Controls.GroupPanel gpAdrTypNam;
        private DevComponents.DotNetBar.LabelX labelX3;
        /// <summary>
        /// The designer sets only the row type as data source; being internal lets the owning code
        /// rebind it to an actual row at runtime.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsAddressType;
        internal SPTextBox tbAdrTypNam;

        #endregion Champ

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddressType));
            this.gpAdrTypNam = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbAdrTypNam = new ElnoRa.SPTextBox();
            this.bsAddressType = new System.Windows.Forms.BindingSource(this.components);
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.gpAdrTypNam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsAddressType)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(763, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(763, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gpAdrTypNam);
            this.pnlPrincipal.MinimumSize = new System.Drawing.Size(730, 129);
            this.pnlPrincipal.Size = new System.Drawing.Size(763, 134);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Type d'adresse";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(763, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 207);
            this.dockSiteBottom.Size = new System.Drawing.Size(763, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 207);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(763, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 207);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 207);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(763, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 207);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(763, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 207);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(763, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "ADR_TYP_NAM";
            this.ecCle0.ChampCle = "ADR_TYP_ID";
            this.ecCle0.Table = "ADDRESS_TYPE";
            this.ecCle0.Titre = "Type d'adresse";
            // 
            // gpAdrTypNam
            // 
            this.gpAdrTypNam.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gpAdrTypNam.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpAdrTypNam.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.gpAdrTypNam.Controls.Add(this.tbAdrTypNam);
            this.gpAdrTypNam.Controls.Add(this.labelX3);
            this.gpAdrTypNam.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpAdrTypNam.Location = new System.Drawing.Point(22, 22);
            this.gpAdrTypNam.Name = "gpAdrTypNam";
            this.gpAdrTypNam.Size = new System.Drawing.Size(463, 88);
            this.gpAdrTypNam.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpAdrTypNam.Style.BackColorGradientAngle = 90;
            this.gpAdrTypNam.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpAdrTypNam.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAdrTypNam.Style.BorderBottomWidth = 1;
            this.gpAdrTypNam.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpAdrTypNam.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAdrTypNam.Style.BorderLeftWidth = 1;
            this.gpAdrTypNam.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAdrTypNam.Style.BorderRightWidth = 1;
            this.gpAdrTypNam.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAdrTypNam.Style.BorderTopWidth = 1;
            this.gpAdrTypNam.Style.CornerDiameter = 4;
            this.gpAdrTypNam.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpAdrTypNam.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpAdrTypNam.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpAdrTypNam.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpAdrTypNam.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpAdrTypNam.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpAdrTypNam.TabIndex = 1;
            // 
            // tbAdrTypNam
            // 
            this.tbAdrTypNam.Border.Class = "TextBoxBorder";
            this.tbAdrTypNam.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbAdrTypNam.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbAdrTypNam.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsAddressType, "ADR_TYP_NAM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbAdrTypNam.DisabledBackColor = System.Drawing.Color.White;
            this.tbAdrTypNam.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbAdrTypNam.FocusHighlightEnabled = true;
            this.tbAdrTypNam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAdrTypNam.Location = new System.Drawing.Point(134, 13);
            this.tbAdrTypNam.Name = "tbAdrTypNam";
            this.tbAdrTypNam.Size = new System.Drawing.Size(227, 20);
            this.tbAdrTypNam.TabIndex = 0;
            // 
            // bsAddressType
            // 
            this.bsAddressType.DataSource = typeof(NormeLin.Base.Address_Type.Address_Type_Table_Row);
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(7, 12);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(121, 23);
            this.labelX3.TabIndex = 0;
            this.labelX3.Text = "Type d'adresse";
            // 
            // FormAddressType
            // 
            this.ActiveKey2 = false;
            this.HelpId = 48;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Type d'adresse";
            this.MinimumSize = new System.Drawing.Size(763, 207);
            this.Name = "FormAddressType";
            this.Size = new System.Drawing.Size(763, 207);
            this.Titre = "Type d'adresse";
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
            this.gpAdrTypNam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsAddressType)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Code généré par le Concepteur Windows Form
    }
}
