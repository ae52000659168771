using ElnoRa;
namespace Jalvavel.Interfaces.Plm.Garvefen
{
	partial class FormExportOptions
	{
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.lblWebApi = new DevComponents.DotNetBar.LabelX();
            this.tbWebApi = new ElnoRa.SPTextBox();
            this.upExport = new ElnoRa.UnitPicker();
            this.lblUnit = new DevComponents.DotNetBar.LabelX();
            this.lblPrecision = new DevComponents.DotNetBar.LabelX();
            this.tbPrecision = new ElnoRa.TexteBoxMesure();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cbModeFile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 137);
            this.stateBar.Size = new System.Drawing.Size(606, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.cbModeFile);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.tbPrecision);
            this.pnlPrincipal.Controls.Add(this.lblPrecision);
            this.pnlPrincipal.Controls.Add(this.lblUnit);
            this.pnlPrincipal.Controls.Add(this.upExport);
            this.pnlPrincipal.Controls.Add(this.tbWebApi);
            this.pnlPrincipal.Controls.Add(this.lblWebApi);
            this.pnlPrincipal.Size = new System.Drawing.Size(606, 137);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = (DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // lblWebApi
            // 
            this.lblWebApi.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWebApi.Location = new System.Drawing.Point(12, 32);
            this.lblWebApi.Name = "lblWebApi";
            this.lblWebApi.Size = new System.Drawing.Size(81, 23);
            this.lblWebApi.TabIndex = 2;
            this.lblWebApi.Text = "Web API";
            // 
            // tbWebApi
            // 
            this.tbWebApi.Border.Class = "TextBoxBorder";
            this.tbWebApi.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbWebApi.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Web", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbWebApi.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Url", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbWebApi.DisabledBackColor = System.Drawing.Color.White;
            this.tbWebApi.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbWebApi.FocusHighlightEnabled = true;
            this.tbWebApi.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbWebApi.Location = new System.Drawing.Point(99, 35);
            this.tbWebApi.Name = "tbWebApi";
            this.tbWebApi.PreventEnterBeep = true;
            this.tbWebApi.Size = new System.Drawing.Size(480, 20);
            this.tbWebApi.TabIndex = 3;
            // 
            // upExport
            // 
            this.upExport.DataBindings.Add(new System.Windows.Forms.Binding("SP_Unite", this.bsOptions, "Unit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upExport.Location = new System.Drawing.Point(99, 64);
            this.upExport.MaximumSize = new System.Drawing.Size(250, 20);
            this.upExport.MinimumSize = new System.Drawing.Size(250, 20);
            this.upExport.Name = "upExport";
            this.upExport.Size = new System.Drawing.Size(250, 20);
            this.upExport.SP_Type = ValvoNia.Base.Enums.MeasurementType.Unknown;
            this.upExport.SP_Unite = ValvoNia.Base.Enums.Unite.mm;
            this.upExport.SP_UniteObject = 1;
            this.upExport.TabIndex = 5;
            // 
            // lblUnit
            // 
            this.lblUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUnit.Location = new System.Drawing.Point(12, 61);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(81, 23);
            this.lblUnit.TabIndex = 4;
            this.lblUnit.Text = "Unité";
            // 
            // lblPrecision
            // 
            this.lblPrecision.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPrecision.Location = new System.Drawing.Point(12, 90);
            this.lblPrecision.Name = "lblPrecision";
            this.lblPrecision.Size = new System.Drawing.Size(81, 23);
            this.lblPrecision.TabIndex = 6;
            this.lblPrecision.Text = "Précision";
            // 
            // tbPrecision
            // 
            this.tbPrecision.BackColor = System.Drawing.Color.Transparent;
            this.tbPrecision.DataBindings.Add(new System.Windows.Forms.Binding("SP_Unite", this.bsOptions, "Unit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPrecision.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "Precision", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPrecision.Location = new System.Drawing.Point(99, 92);
            this.tbPrecision.Margin = new System.Windows.Forms.Padding(0);
            this.tbPrecision.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbPrecision.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbPrecision.Name = "tbPrecision";
            this.tbPrecision.Size = new System.Drawing.Size(125, 20);
            this.tbPrecision.TabIndex = 7;
            this.tbPrecision.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbPrecision.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(10, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(81, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Mode fichier";
			//
			// cbModeFile
			// 
            this.cbModeFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbModeFile.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "File", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbModeFile.Location = new System.Drawing.Point(97, 3);
            this.cbModeFile.Name = "cbModeFile";
            this.cbModeFile.Size = new System.Drawing.Size(100, 23);
            this.cbModeFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbModeFile.TabIndex = 1;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.Garvefen.ExportOptions);
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(606, 179);
            this.HelpId = 162;
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
        internal System.Windows.Forms.BindingSource bsOptions;
        internal DevComponents.DotNetBar.LabelX lblWebApi;
        private ElnoRa.SPTextBox tbWebApi;
        internal DevComponents.DotNetBar.LabelX lblPrecision;
        internal DevComponents.DotNetBar.LabelX lblUnit;
        private TexteBoxMesure tbPrecision;
        internal UnitPicker upExport;
        internal DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbModeFile;
	}
}
