/*
 * Lays out an export options dialog in which a BindingSource typed to ExportOptions feeds a
 * radio-button panel, whose Value and ValueObject are both bound to the DataGrouping property.
 * Four radio-style check boxes sit inside that panel, with Selection checked at start. Dispose
 * releases the designer container before the base form.
 */
namespace Jalvavel.Interfaces.Ralnenex.Export {
    partial class FormExportOptions {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // components stays null if InitializeComponent never ran, and is skipped when
            // disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in both cases so the base form always releases its own resources.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.pnlGroup = new ElnoRa.RadioButtonPanel();
            this.rbPart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbProject = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbUser = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbSelection = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            // 
            // 
            // 
            this.stateBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stateBar.OkButton = null;
            this.stateBar.Location = new System.Drawing.Point(0, 161);
            this.stateBar.Size = new System.Drawing.Size(304, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlGroup);
            // 
            // 
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Size = new System.Drawing.Size(304, 161);
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Ralnenex.Export.ExportOptions);
            // 
            // pnlGroup
            // 
            this.pnlGroup.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pnlGroup.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGroup.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "DataGrouping", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.pnlGroup.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", this.bsOptions, "DataGrouping", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.pnlGroup.BackgroundStyle.Class = "TabContentPanel";
            this.pnlGroup.BackgroundStyle.ClassColor = DevComponents.DotNetBar.eColorSchemePart.ColorSchemeText;
            this.pnlGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGroup.Controls.Add(this.rbPart);
            this.pnlGroup.Controls.Add(this.rbProject);
            this.pnlGroup.Controls.Add(this.rbUser);
            this.pnlGroup.Controls.Add(this.rbSelection);
            this.pnlGroup.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGroup.Location = new System.Drawing.Point(17, 10);
            this.pnlGroup.Name = "pnlGroup";
            this.pnlGroup.Size = new System.Drawing.Size(269, 133);
            // 
            // 
            // 
            this.pnlGroup.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlGroup.Style.BackColorGradientAngle = 90;
            this.pnlGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGroup.Style.Border = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlGroup.Style.BorderBottomWidth = 1;
            this.pnlGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlGroup.Style.BorderLeftWidth = 1;
            this.pnlGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlGroup.Style.BorderRightWidth = 1;
            this.pnlGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlGroup.Style.BorderTopWidth = 1;
            this.pnlGroup.Style.CornerDiameter = 4;
            this.pnlGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.pnlGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.pnlGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlGroup.TabIndex = 0;
            this.pnlGroup.Text = "Options";
            this.pnlGroup.Value = 0;
            this.pnlGroup.ValueObject = 0;
            // 
            // rbPart
            // 
            // 
            // 
            // 
            this.rbPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbPart.BackColor = System.Drawing.Color.Transparent;
            this.rbPart.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbPart.Location = new System.Drawing.Point(11, 78);
            this.rbPart.Name = "rbPart";
            this.rbPart.Size = new System.Drawing.Size(236, 23);
            this.rbPart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbPart.TabIndex = 3;
            this.rbPart.TabStop = false;
            this.rbPart.Text = "Part";
            // 
            // rbProject
            // 
            // 
            // 
            // 
            this.rbProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbProject.BackColor = System.Drawing.Color.Transparent;
            this.rbProject.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbProject.Location = new System.Drawing.Point(11, 51);
            this.rbProject.Name = "rbProject";
            this.rbProject.Size = new System.Drawing.Size(236, 23);
            this.rbProject.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbProject.TabIndex = 2;
            this.rbProject.TabStop = false;
            this.rbProject.Text = "Project";
            // 
            // rbUser
            // 
            // 
            // 
            // 
            this.rbUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbUser.BackColor = System.Drawing.Color.Transparent;
            this.rbUser.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbUser.Location = new System.Drawing.Point(11, 27);
            this.rbUser.Name = "rbUser";
            this.rbUser.Size = new System.Drawing.Size(236, 23);
            this.rbUser.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbUser.TabIndex = 1;
            this.rbUser.TabStop = false;
            this.rbUser.Text = "My";
            // 
            // rbSelection
            // 
            // 
            // 
            // 
            this.rbSelection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbSelection.BackColor = System.Drawing.Color.Transparent;
            this.rbSelection.Checked = true;
            this.rbSelection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbSelection.CheckValue = "Bill";
            this.rbSelection.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbSelection.Location = new System.Drawing.Point(11, 3);
            this.rbSelection.Name = "rbSelection";
            this.rbSelection.Size = new System.Drawing.Size(236, 23);
            this.rbSelection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbSelection.TabIndex = 0;
            this.rbSelection.Text = "Selection";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(304, 203);
            ((System.Windows.Forms.Form)this).ControlBox = false;
            this.HelpId = 154;
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Public so the manager can replace the design-time type with a live ExportOptions
        /// instance. The designer only sets DataSource to the type.
        /// </summary>
        public System.Windows.Forms.BindingSource bsOptions;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbProject;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbUser;
        /// <summary>
        /// Only this box sets CheckValue ("Bill") and keeps TabStop enabled.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX rbSelection;
        /// <summary>
        /// Both Value and ValueObject are bound to Selection and write back on every property
        /// change, not on validation.
        /// </summary>
        internal ElnoRa.RadioButtonPanel pnlGroup;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbPart;

    }
}
