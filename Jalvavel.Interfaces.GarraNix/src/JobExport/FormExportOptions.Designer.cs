namespace Jalvavel.Interfaces.GarraNix.JobExport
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
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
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
			this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
			this.upImportUnit = new ElnoRa.UnitPicker();
			this.lblCSVSeparator = new DevComponents.DotNetBar.LabelX();
			this.tbCSVSeparator = new ElnoRa.SPTextBox();
			this.lblFormat = new DevComponents.DotNetBar.LabelX();
			this.cbFormat = new ElnoRa.SpComboBox();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
			this.SuspendLayout();
			// 
			// stateBar
			// 
			// 
			// 
			// 
			this.stateBar.BackgroundStyle.BackColor = System.Drawing.Color.White;
			this.stateBar.BackgroundStyle.BackColor2 = System.Drawing.Color.White;
			this.stateBar.BackgroundStyle.BackColorGradientAngle = 90;
			this.stateBar.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Center;
			this.stateBar.BackgroundStyle.Border = DevComponents.DotNetBar.eBorderType.Etched;
			this.stateBar.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.stateBar.BackgroundStyle.BorderBottomColor = System.Drawing.SystemColors.ControlLight;
			this.stateBar.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.stateBar.BackgroundStyle.BorderLeftColor = System.Drawing.SystemColors.ControlLight;
			this.stateBar.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.stateBar.BackgroundStyle.BorderRightColor = System.Drawing.SystemColors.ControlLight;
			this.stateBar.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.stateBar.BackgroundStyle.BorderTopColor = System.Drawing.SystemColors.ControlLight;
			this.stateBar.Location = new System.Drawing.Point(0, 247);
			this.stateBar.Size = new System.Drawing.Size(610, 42);
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
			this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
			this.pnlPrincipal.Controls.Add(this.lblFormat);
			this.pnlPrincipal.Controls.Add(this.cbFormat);
			this.pnlPrincipal.Controls.Add(this.upImportUnit);
			this.pnlPrincipal.Size = new System.Drawing.Size(610, 247);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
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
			this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Imperial;
			this.upImportUnit.SP_UniteObject = (int)ValvoNia.Base.Enums.Unite.Imperial;
			this.upImportUnit.TabIndex = 4;
			this.upImportUnit.Visible = false;
			// 
			// bsOptions
			// 
			this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.GarraNix.JobExport.ExportOptions);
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
			// 
			// 
			// 
			this.tbCSVSeparator.Border.Class = "TextBoxBorder";
			this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbCSVSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "CSVSeparator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbCSVSeparator.Location = new System.Drawing.Point(459, 40);
			this.tbCSVSeparator.Name = "tbCSVSeparator";
			this.tbCSVSeparator.MaxLength = 1;
			this.tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
			this.tbCSVSeparator.TabIndex = 6;
			this.tbCSVSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblFormat
			// 
			this.lblFormat.BackColor = System.Drawing.Color.Transparent;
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
			this.cbFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbFormat.TabIndex = 3;
			// 
			// FormExportOptions
			// 
			this.ClientSize = new System.Drawing.Size(610, 289);
			this.Name = "FormExportOptions";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		internal ElnoRa.UnitPicker upImportUnit;
		private DevComponents.DotNetBar.LabelX lblFormat;
		private DevComponents.DotNetBar.LabelX lblCSVSeparator;
		internal ElnoRa.SpComboBox cbFormat;
		internal ElnoRa.SPTextBox tbCSVSeparator;
		internal System.Windows.Forms.BindingSource bsOptions;
	}
}
