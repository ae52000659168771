namespace Jalvavel.Interfaces.Job.Jalnevia.Exp1
{
    using ValvoNia.Base.Enums;
    using ElnoRa;
    using ValvoNia.UI;
    using DevComponents.DotNetBar;
    using Keys = System.Windows.Forms.Keys;

    partial class FormExportOptions
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportOptions));
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.bState = new DevComponents.DotNetBar.Bar();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.pnlPrincipal = new DevComponents.DotNetBar.PanelEx();
            this.lblCSVSeparator = new DevComponents.DotNetBar.LabelX();
            this.tbCSVSeparator = new ElnoRa.SPTextBox();
            this.lblFormat = new DevComponents.DotNetBar.LabelX();
            this.cbFormat = new ElnoRa.SpComboBox();
            this.upImportUnit = new ElnoRa.UnitPicker();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bState)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Job.Jalnevia.Exp1.ExportOptions);
            // 
            // bState
            // 
            this.bState.AntiAlias = true;
            this.bState.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.bState.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bState.Font = new System.Drawing.Font("Tahoma", 9F);
            this.bState.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.bState.RoundCorners = false;
            this.bState.Location = new System.Drawing.Point(0, 248);
            this.bState.Name = "bState";
            this.bState.Size = new System.Drawing.Size(610, 41);
            this.bState.Stretch = true;
            this.bState.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.bState.TabIndex = 6;
            this.bState.TabStop = false;
            this.bState.Text = "bar1";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.lblFormat);
            this.pnlPrincipal.Controls.Add(this.cbFormat);
            this.pnlPrincipal.Controls.Add(this.upImportUnit);
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Size = new System.Drawing.Size(610, 248);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // lblCSVSeparator
            // 
            this.lblCSVSeparator.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCSVSeparator.Location = new System.Drawing.Point(353, 41);
            this.lblCSVSeparator.Name = "lblCSVSeparator";
            this.lblCSVSeparator.Size = new System.Drawing.Size(90, 18);
            this.lblCSVSeparator.TabIndex = 5;
            this.lblCSVSeparator.Text = "Séparateur CSV";
            // 
            // tbCSVSeparator
            // 
            this.tbCSVSeparator.Border.Class = "TextBoxBorder";
            this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCSVSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "CSVSeparator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCSVSeparator.Enabled = false;
            this.tbCSVSeparator.Location = new System.Drawing.Point(459, 40);
            this.tbCSVSeparator.MaxLength = 1;
            this.tbCSVSeparator.Name = "tbCSVSeparator";
            this.tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
            this.tbCSVSeparator.TabIndex = 6;
            this.tbCSVSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblFormat
            // 
            // 
            // 
            // 
            this.lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFormat.Location = new System.Drawing.Point(30, 39);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(100, 23);
            this.lblFormat.TabIndex = 2;
            this.lblFormat.Text = "Format";
            // 
            // cbFormat
            // 
            this.cbFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormat.FormattingEnabled = true;
            this.cbFormat.ItemHeight = 14;
            this.cbFormat.Location = new System.Drawing.Point(145, 40);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Size = new System.Drawing.Size(130, 20);
            this.cbFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.cbFormat.TabIndex = 3;
            // 
            // upImportUnit
            // 
            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_Unite", this.bsOptions, "Unit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new System.Drawing.Point(348, 14);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Distance;
            this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.upImportUnit.SP_UniteObject = 1;
            this.upImportUnit.TabIndex = 4;
            this.upImportUnit.Visible = false;
            // 
            // FormExportOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 289);
            this.Controls.Add(this.pnlPrincipal);
            this.Controls.Add(this.bState);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export options";
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bState)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Code généré par le Concepteur Windows Form

        internal ElnoRa.UnitPicker upImportUnit;
        internal System.Windows.Forms.BindingSource bsOptions;
        private DevComponents.DotNetBar.Bar bState;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        private DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.PanelEx pnlPrincipal;
        private DevComponents.DotNetBar.LabelX lblFormat;
        private DevComponents.DotNetBar.LabelX lblCSVSeparator;
        internal ElnoRa.SpComboBox cbFormat;
        internal SPTextBox tbCSVSeparator;
    }
}
