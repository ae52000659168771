/*
 * Builds the StruCad import options window in code: a tab strip with a single "Options" tab whose
 * panel holds a unit picker and a group of labelled check boxes. Each check box and the unit
 * picker are bound through bsOptions to a property of ImportOptions. bsOptions starts with the
 * ImportOptions type as its data source, so the bindings can resolve before any real object
 * exists. The manager then assigns the actual options object, and from then on the controls read
 * and write it.
 */
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    /// <summary>
    /// Représente la fenêtre de choix des options d'importations StruCad.
    /// </summary>
    public class FormImportOptions : FormBaseImportOptions
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Internal so the manager can replace the type data source with the real options object.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
        private DevComponents.DotNetBar.Controls.GroupPanel gpOptions;
        private DevComponents.DotNetBar.LabelX lblSuppressionDesPointages;
        private DevComponents.DotNetBar.LabelX lblInverserLeContourDesUpn;
        private DevComponents.DotNetBar.LabelX lblOuvertureDuDessin;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbOuvertureDuDessin;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbNomenclature;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbInverserLeContourDesUpn;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbReturnU;
        private DevComponents.DotNetBar.LabelX lblReturnU;
        internal ElnoRa.UnitPicker upImportUnit;
        internal DevComponents.DotNetBar.TabStrip ts;
        internal DevComponents.DotNetBar.TabItem tiOptions;
        internal DevComponents.DotNetBar.PanelEx pnlOptions;

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public FormImportOptions()
        {
            this.InitializeComponent();
        }

        #region Méthodes

        /// <summary>
        /// The components container owns bsOptions and tiOptions, because both were created with
        /// it, so disposing it releases them too.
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

        /// <summary>
        /// The unit picker binding updates its source on each property change. The check boxes use
        /// the default update mode, so their values reach the options object when the control
        /// validates.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gpOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbReturnU = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.lblReturnU = new DevComponents.DotNetBar.LabelX();
            this.chbNomenclature = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbInverserLeContourDesUpn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbOuvertureDuDessin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblOuvertureDuDessin = new DevComponents.DotNetBar.LabelX();
            this.lblInverserLeContourDesUpn = new DevComponents.DotNetBar.LabelX();
            this.lblSuppressionDesPointages = new DevComponents.DotNetBar.LabelX();
            this.upImportUnit = new ElnoRa.UnitPicker();
            this.ts = new DevComponents.DotNetBar.TabStrip();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlOptions = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.gpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 295);
            this.stateBar.Size = new System.Drawing.Size(421, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlOptions);
            this.pnlPrincipal.Controls.Add(this.ts);
            this.pnlPrincipal.Size = new System.Drawing.Size(421, 295);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // gpOptions
            // 
            this.gpOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpOptions.Controls.Add(this.chbReturnU);
            this.gpOptions.Controls.Add(this.lblReturnU);
            this.gpOptions.Controls.Add(this.chbNomenclature);
            this.gpOptions.Controls.Add(this.chbInverserLeContourDesUpn);
            this.gpOptions.Controls.Add(this.chbOuvertureDuDessin);
            this.gpOptions.Controls.Add(this.lblOuvertureDuDessin);
            this.gpOptions.Controls.Add(this.lblInverserLeContourDesUpn);
            this.gpOptions.Controls.Add(this.lblSuppressionDesPointages);
            this.gpOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpOptions.Location = new System.Drawing.Point(12, 32);
            this.gpOptions.Name = "gpOptions";
            this.gpOptions.Size = new System.Drawing.Size(394, 220);
            // 
            // 
            // 
            this.gpOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpOptions.Style.BackColorGradientAngle = 90;
            this.gpOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptions.Style.BorderBottomWidth = 1;
            this.gpOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptions.Style.BorderLeftWidth = 1;
            this.gpOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptions.Style.BorderRightWidth = 1;
            this.gpOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptions.Style.BorderTopWidth = 1;
            this.gpOptions.Style.CornerDiameter = 4;
            this.gpOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpOptions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOptions.TabIndex = 1;
            this.gpOptions.Text = "Options";
            // 
            // chbReturnU
            // 
            // 
            // 
            // 
            this.chbReturnU.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbReturnU.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptions, "AlwaysReturnU", true));
            this.chbReturnU.Location = new System.Drawing.Point(250, 70);
            this.chbReturnU.Name = "chbSuppressionDesPointages";
            this.chbReturnU.Size = new System.Drawing.Size(44, 23);
            this.chbReturnU.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbReturnU.TabIndex = 14;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // lblReturnU
            // 
            // 
            // 
            // 
            this.lblReturnU.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblReturnU.Location = new System.Drawing.Point(18, 70);
            this.lblReturnU.Name = "lblReturnU";
            this.lblReturnU.Size = new System.Drawing.Size(210, 23);
            this.lblReturnU.TabIndex = 13;
            this.lblReturnU.Text = "Extraction de la nomenclature";
            // 
            // chbNomenclature
            // 
            // 
            // 
            // 
            this.chbNomenclature.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbNomenclature.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptions, "OpenNomenclature", true));
            this.chbNomenclature.Location = new System.Drawing.Point(250, 99);
            this.chbNomenclature.Name = "chbNomenclature";
            this.chbNomenclature.Size = new System.Drawing.Size(44, 23);
            this.chbNomenclature.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbNomenclature.TabIndex = 12;
            // 
            // chbInverserLeContourDesUpn
            // 
            // 
            // 
            // 
            this.chbInverserLeContourDesUpn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbInverserLeContourDesUpn.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptions, "InvertOrientationUPN", true));
            this.chbInverserLeContourDesUpn.Location = new System.Drawing.Point(250, 41);
            this.chbInverserLeContourDesUpn.Name = "chbInverserLeContourDesUpn";
            this.chbInverserLeContourDesUpn.Size = new System.Drawing.Size(44, 23);
            this.chbInverserLeContourDesUpn.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbInverserLeContourDesUpn.TabIndex = 11;
            // 
            // chbOuvertureDuDessin
            // 
            // 
            // 
            // 
            this.chbOuvertureDuDessin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbOuvertureDuDessin.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptions, "OpenDrawing", true));
            this.chbOuvertureDuDessin.Location = new System.Drawing.Point(250, 12);
            this.chbOuvertureDuDessin.Name = "chbSuppressionDesPointages";
            this.chbOuvertureDuDessin.Size = new System.Drawing.Size(44, 23);
            this.chbOuvertureDuDessin.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbOuvertureDuDessin.TabIndex = 9;
            // 
            // lblOuvertureDuDessin
            // 
            // 
            // 
            // 
            this.lblOuvertureDuDessin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOuvertureDuDessin.Location = new System.Drawing.Point(18, 99);
            this.lblOuvertureDuDessin.Name = "lblOuvertureDuDessin";
            this.lblOuvertureDuDessin.Size = new System.Drawing.Size(210, 23);
            this.lblOuvertureDuDessin.TabIndex = 4;
            this.lblOuvertureDuDessin.Text = "Ouverture de la nomenclature";
            // 
            // lblInverserLeContourDesUpn
            // 
            // 
            // 
            // 
            this.lblInverserLeContourDesUpn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblInverserLeContourDesUpn.Location = new System.Drawing.Point(18, 41);
            this.lblInverserLeContourDesUpn.Name = "lblInverserLeContourDesUpn";
            this.lblInverserLeContourDesUpn.Size = new System.Drawing.Size(210, 23);
            this.lblInverserLeContourDesUpn.TabIndex = 3;
            this.lblInverserLeContourDesUpn.Text = "Inverser le contour des UPN";
            // 
            // lblSuppressionDesPointages
            // 
            // 
            // 
            // 
            this.lblSuppressionDesPointages.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSuppressionDesPointages.Location = new System.Drawing.Point(18, 12);
            this.lblSuppressionDesPointages.Name = "lblSuppressionDesPointages";
            this.lblSuppressionDesPointages.Size = new System.Drawing.Size(210, 23);
            this.lblSuppressionDesPointages.TabIndex = 1;
            this.lblSuppressionDesPointages.Text = "Ouverture du dessin";
            // 
            // upImportUnit
            // 
            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsOptions, "ImportUnit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new System.Drawing.Point(156, 6);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.METRE;
            this.upImportUnit.SP_UniteObject = (int)ValvoNia.Base.Enums.Unite.METRE;
            this.upImportUnit.TabIndex = 2;
            // 
            // ts
            // 
            this.ts.AutoSelectAttachedControl = true;
            this.ts.CanReorderTabs = false;
            this.ts.CloseButtonVisible = false;
            this.ts.Dock = System.Windows.Forms.DockStyle.Top;
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.SelectedTab = this.tiOptions;
            this.ts.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.ts.Size = new System.Drawing.Size(421, 27);
            this.ts.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.ts.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.ts.TabIndex = 10;
            this.ts.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineNoNavigationBox;
            this.ts.Tabs.Add(this.tiOptions);
            this.ts.Text = "tabStrip1";
            // 
            // tiOptions
            // 
            this.tiOptions.AttachedControl = this.pnlOptions;
            this.tiOptions.Name = "tiOptions";
            this.tiOptions.Text = "Options";
            // 
            // pnlOptions
            // 
            this.pnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlOptions.Controls.Add(this.gpOptions);
            this.pnlOptions.Controls.Add(this.upImportUnit);
            this.pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(0, 27);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(421, 268);
            this.pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOptions.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOptions.Style.GradientAngle = 90;
            this.pnlOptions.TabIndex = 11;
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(421, 337);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.gpOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
