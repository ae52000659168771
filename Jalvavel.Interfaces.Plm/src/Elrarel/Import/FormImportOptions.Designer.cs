namespace Jalvavel.Interfaces.Plm.Elrarel.Import
{
    using System.Windows.Forms;
    using DevComponents.DotNetBar.Controls;

    public partial class FormImportOptions
    {
        #region Dispose
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

		private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.GroupPanel gpGeral;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbMarking;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbDrawing;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbDespH;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbNC;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbReport;
		internal BindingSource bsOptions;

        #region InitializeComponent

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chbDrawing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.chbMarking = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbNC = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpGeral = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbReport = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbDespH = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.gpGeral.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gpGeral);
            this.pnlPrincipal.Size = new System.Drawing.Size(311, 190);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 190);
            this.stateBar.Size = new System.Drawing.Size(311, 42);
            // 
            // chbDrawing
            // 
            this.chbDrawing.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Drawing", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDrawing.Location = new System.Drawing.Point(22, 55);
            this.chbDrawing.Name = "chbDrawing";
            this.chbDrawing.Size = new System.Drawing.Size(178, 23);
            this.chbDrawing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDrawing.TabIndex = 2;
            this.chbDrawing.Text = "Drawing";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ValvoNia.Cad.Elrarel.Import.ElrarelImportOptions);
            // 
            // chbMarking
            // 
            this.chbMarking.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Marking", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbMarking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbMarking.Location = new System.Drawing.Point(22, 30);
            this.chbMarking.Name = "chbMarking";
            this.chbMarking.Size = new System.Drawing.Size(178, 23);
            this.chbMarking.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbMarking.TabIndex = 1;
            this.chbMarking.Text = "Marking";
            // 
            // chbNC
            // 
            this.chbNC.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "NC", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbNC.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbNC.Location = new System.Drawing.Point(22, 80);
            this.chbNC.Name = "chbNC";
            this.chbNC.Size = new System.Drawing.Size(100, 23);
            this.chbNC.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbNC.TabIndex = 5;
            this.chbNC.Text = "NC";
            // 
            // gpGeral
            // 
            this.gpGeral.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gpGeral.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpGeral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpGeral.Controls.Add(this.chbReport);
            this.gpGeral.Controls.Add(this.chbNC);
            this.gpGeral.Controls.Add(this.chbMarking);
            this.gpGeral.Controls.Add(this.chbDrawing);
            this.gpGeral.Controls.Add(this.chbDespH);
            this.gpGeral.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpGeral.Location = new System.Drawing.Point(12, 12);
            this.gpGeral.Name = "gpGeral";
            this.gpGeral.Size = new System.Drawing.Size(283, 161);
            this.gpGeral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpGeral.Style.BackColorGradientAngle = 90;
            this.gpGeral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpGeral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeral.Style.BorderBottomWidth = 1;
            this.gpGeral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpGeral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeral.Style.BorderLeftWidth = 1;
            this.gpGeral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeral.Style.BorderRightWidth = 1;
            this.gpGeral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeral.Style.BorderTopWidth = 1;
            this.gpGeral.Style.CornerDiameter = 4;
            this.gpGeral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpGeral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpGeral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpGeral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpGeral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeral.TabIndex = 0;
            this.gpGeral.Text = "General";
            // 
            // chbReport
            // 
            this.chbReport.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Report", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbReport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbReport.Location = new System.Drawing.Point(22, 106);
            this.chbReport.Name = "chbReport";
            this.chbReport.Size = new System.Drawing.Size(100, 23);
            this.chbReport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbReport.TabIndex = 6;
            this.chbReport.Text = "Report";
            // 
            // chbDespH
            // 
            this.chbDespH.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Drilling", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbDespH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDespH.Location = new System.Drawing.Point(22, 7);
            this.chbDespH.Name = "chbDespH";
            this.chbDespH.Size = new System.Drawing.Size(178, 23);
            this.chbDespH.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDespH.TabIndex = 0;
            this.chbDespH.Text = "Drilling";
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(311, 232);
            this.Name = "FormImportOptions";

            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.gpGeral.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
    
}
