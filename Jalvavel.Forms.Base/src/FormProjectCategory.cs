/*
 * Designer-built edit view for one project category. Name and description text boxes upper-case
 * their input and are bound through bsProjectCategory to COM_CAT_NAM and COM_CAT_DSC, writing to
 * the row on every change. The inherited search key ecCle0 looks rows up in COM_CATEGORY by
 * COM_CAT_ID and shows COM_CAT_NAM.
 */
using ElnoRa;
using ValvoNia.Base.Tools;
using NormeLin.Base.Project_Category;
using ElnoRa.Data;
using Jalvavel.Forms.Base.Properties;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Kept hidden at design time; the form only serves as the view driven by
    /// FormProjectCategoryManager, which reaches its internal fields directly.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormProjectCategory : Jalvavel.Forms.Data.FormStandard
    {
        public FormProjectCategory()
        {
            // The internal fields stay null until this runs, so the manager can only touch them
            // afterwards.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing components also releases bsProjectCategory, which was created inside that
            // container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la conception - ne pas modifier
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlCentre = new DevComponents.DotNetBar.PanelEx();
            groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            tbDescription = new SPTextBox();
            bsProjectCategory = new BindingSource(components);
            tbName = new SPTextBox();
            lblDescription = new DevComponents.DotNetBar.LabelX();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
            pnlCentre.SuspendLayout();
            groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bsProjectCategory).BeginInit();
            SuspendLayout();
            // 
            // tsButtonBar
            // 
            tsButtonBar.Size = new System.Drawing.Size(765, 43);
            // 
            // pnlRecherche
            // 
            pnlRecherche.Size = new System.Drawing.Size(765, 30);
            pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(pnlCentre);
            pnlPrincipal.Size = new System.Drawing.Size(765, 152);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCle0.Text = "Catégories de projet";
            // 
            // lblCle1
            // 
            lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            dockSiteTop.Size = new System.Drawing.Size(765, 0);
            // 
            // dockSiteBottom
            // 
            dockSiteBottom.Location = new System.Drawing.Point(0, 225);
            dockSiteBottom.Size = new System.Drawing.Size(765, 0);
            // 
            // dockSiteLeft
            // 
            dockSiteLeft.Size = new System.Drawing.Size(0, 225);
            // 
            // dockSiteRight
            // 
            dockSiteRight.Location = new System.Drawing.Point(765, 0);
            dockSiteRight.Size = new System.Drawing.Size(0, 225);
            // 
            // toolBarDockSiteLeft
            // 
            toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 225);
            // 
            // toolBarDockSiteRight
            // 
            toolBarDockSiteRight.Location = new System.Drawing.Point(765, 0);
            toolBarDockSiteRight.Size = new System.Drawing.Size(0, 225);
            // 
            // toolBarDockSiteTop
            // 
            toolBarDockSiteTop.Size = new System.Drawing.Size(765, 0);
            // 
            // toolBarDockSiteBottom
            // 
            toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 225);
            toolBarDockSiteBottom.Size = new System.Drawing.Size(765, 0);
            // 
            // ecCle0
            // 
            ecCle0.Champ = "COM_CAT_NAM";
            ecCle0.ChampCle = "COM_CAT_ID";
            ecCle0.Table = "COM_CATEGORY";
            ecCle0.Titre = "Catégories de projet";
            // 
            // pnlCentre
            // 
            pnlCentre.CanvasColor = System.Drawing.SystemColors.Control;
            pnlCentre.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pnlCentre.Controls.Add(groupPanel1);
            pnlCentre.DisabledBackColor = System.Drawing.Color.Empty;
            pnlCentre.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlCentre.Location = new System.Drawing.Point(1, 1);
            pnlCentre.Name = "pnlCentre";
            pnlCentre.Size = new System.Drawing.Size(763, 150);
            pnlCentre.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlCentre.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlCentre.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlCentre.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlCentre.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlCentre.Style.GradientAngle = 90;
            pnlCentre.TabIndex = 0;
            // 
            // groupPanel1
            // 
            groupPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            groupPanel1.Controls.Add(tbDescription);
            groupPanel1.Controls.Add(tbName);
            groupPanel1.Controls.Add(lblDescription);
            groupPanel1.Controls.Add(labelX1);
            groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            groupPanel1.Location = new System.Drawing.Point(20, 20);
            groupPanel1.Name = "groupPanel1";
            groupPanel1.Size = new System.Drawing.Size(370, 105);
            groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel1.Style.BackColorGradientAngle = 90;
            groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderBottomWidth = 1;
            groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderLeftWidth = 1;
            groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderRightWidth = 1;
            groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderTopWidth = 1;
            groupPanel1.Style.CornerDiameter = 4;
            groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel1.TabIndex = 0;
            // 
            // tbDescription
            // 
#pragma warning disable CS0618 // 'Border.Class' is obsolete: 'Use Style instead'
            tbDescription.Border.Class = "TextBoxBorder";
#pragma warning restore CS0618 // 'Border.Class' is obsolete: 'Use Style instead'
            tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbDescription.CharacterCasing = CharacterCasing.Upper;
            tbDescription.DataBindings.Add(new Binding("Text", bsProjectCategory, "COM_CAT_DSC", true, DataSourceUpdateMode.OnPropertyChanged));
            tbDescription.DisabledBackColor = System.Drawing.Color.White;
            tbDescription.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbDescription.FocusHighlightEnabled = true;
            tbDescription.Location = new System.Drawing.Point(133, 57);
            tbDescription.Name = "tbDescription";
            tbDescription.Size = new System.Drawing.Size(207, 20);
            tbDescription.TabIndex = 3;
            bsProjectCategory.DataSource = typeof (Project_Category_Row);
            // 
            // tbName
            // 
#pragma warning disable CS0618 // 'Border.Class' is obsolete: 'Use Style instead'
            tbName.Border.Class = "TextBoxBorder";
#pragma warning restore CS0618 // 'Border.Class' is obsolete: 'Use Style instead'
            tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbName.CharacterCasing = CharacterCasing.Upper;
            tbName.DataBindings.Add(new Binding("Text", bsProjectCategory, "COM_CAT_NAM", true, DataSourceUpdateMode.OnPropertyChanged));
            tbName.DisabledBackColor = System.Drawing.Color.White;
            tbName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbName.FocusHighlightEnabled = true;
            tbName.Location = new System.Drawing.Point(133, 23);
            tbName.Name = "tbName";
            tbName.Size = new System.Drawing.Size(207, 20);
            tbName.TabIndex = 1;
            // 
            // lblDescription
            // 
            lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblDescription.Location = new System.Drawing.Point(20, 54);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(118, 23);
            lblDescription.TabIndex = 2;
            lblDescription.Text = "Description";
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Location = new System.Drawing.Point(20, 20);
            labelX1.Name = "labelX1";
            labelX1.Size = new System.Drawing.Size(118, 23);
            labelX1.TabIndex = 0;
            labelX1.Text = "Nom";
            // 
            // FormProjectCategory
            // 
            ActiveKey2 = false;
            LabelKey1 = "Catégories de projet";
            MinimumSize = new System.Drawing.Size(765, 225);
            Name = "FormProjectCategory";
            Size = new System.Drawing.Size(765, 225);
            Titre = "Catégories de projet";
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
            pnlCentre.ResumeLayout(false);
            groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bsProjectCategory).EndInit();
            ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx pnlCentre;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        /// <summary>
        /// Internal so the manager can bind and size it; the box upper-cases input and binds
        /// COM_CAT_DSC with OnPropertyChanged.
        /// </summary>
        internal SPTextBox tbDescription;
        /// <summary>
        /// Bound to COM_CAT_NAM; the manager marks it required and caps it at 31 characters.
        /// </summary>
        internal SPTextBox tbName;
        private DevComponents.DotNetBar.LabelX lblDescription;
        private DevComponents.DotNetBar.LabelX labelX1;
        /// <summary>
        /// The manager replaces DataSource with the row being edited after Open or New.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsProjectCategory;
    }
}
