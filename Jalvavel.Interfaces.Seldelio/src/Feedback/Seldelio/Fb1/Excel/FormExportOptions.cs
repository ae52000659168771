/*
 * Adds a binding source and connects it to controls that the base export-options form declares.
 * The separator text box's Text is bound to the CSVSeparator property, and the last-id input's
 * Value is bound to LastIdViewName. Both bindings use OnPropertyChanged, so edits reach the object
 * assigned to bsOptions.DataSource as the user types. The remaining settings only adjust the
 * appearance and layout of the panels.
 */
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb1.Excel {
    /// <summary>
    /// Formulaire des options d'export.
    /// </summary>
    public class FormExportOptions : FormBaseFeedbackExportOptions
    {
    #region Variables
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///Source de données du formulaire.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
    #endregion

    #region Constructeur
        /// <summary>
        /// Constructeur par défaut du formulaire des options d'export.
        /// </summary>
        public FormExportOptions() {
            // Obligatoire pour la prise en charge de Concepteur Windows Forms.
            this.InitializeComponent();
        }
    #endregion

    #region Méthodes
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing) {
            // The components container owns bsOptions, so disposing it also releases the binding
            // source.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            // The base call always runs, so the base form's controls are released even when
            // components is null or disposing is false.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.groupPanel1.SuspendLayout();
            this.grpPanelFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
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
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // grpPanelFormat
            // 
            this.grpPanelFormat.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPanelFormat.Style.BackColorGradientAngle = 90;
            this.grpPanelFormat.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPanelFormat.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderBottomWidth = 1;
            this.grpPanelFormat.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPanelFormat.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderLeftWidth = 1;
            this.grpPanelFormat.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderRightWidth = 1;
            this.grpPanelFormat.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderTopWidth = 1;
            this.grpPanelFormat.Style.CornerDiameter = 4;
            this.grpPanelFormat.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPanelFormat.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPanelFormat.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPanelFormat.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpPanelFormat.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPanelFormat.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelFormat.Controls.SetChildIndex(this.lblCSVSeparator, 0);
            this.grpPanelFormat.Controls.SetChildIndex(this.tbCSVSeparator, 0);
            this.grpPanelFormat.Controls.SetChildIndex(this.lblFormat, 0);
            this.grpPanelFormat.Controls.SetChildIndex(this.cbFormat, 0);
            // 
            // lblFormat
            // 
            // 
            // 
            // 
            this.lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCSVSeparator
            // 
            // 
            // 
            // 
            this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tbCSVSeparator
            // 
            // 
            // 
            // 
            this.tbCSVSeparator.Border.Class = "TextBoxBorder";
            this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCSVSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "CSVSeparator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // lblLastId
            // 
            // 
            // 
            // 
            this.lblLastId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // iiLastId
            // 
            // 
            // 
            // 
            this.iiLastId.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLastId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLastId.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLastId.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "LastIdViewName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 251);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Size = new System.Drawing.Size(563, 251);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(563, 293);
            this.DoubleBuffered = true;
            this.Name = "FormExportOptions";
            this.groupPanel1.ResumeLayout(false);
            this.grpPanelFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);
        }
    #endregion
    }
}
