namespace Jalvavel.Interfaces.Dalsanix.StockImport
{
	partial class FormImportOptions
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
			if ( disposing && (components != null) )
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
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.textBoxX1 = new ElnoRa.SPTextBox();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lblSite = new DevComponents.DotNetBar.LabelX();
            this.tbSite = new ElnoRa.SPTextBox();
            this.tbStoragelocationList = new ElnoRa.SPTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbPlateWidthList = new ElnoRa.SPTextBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 171);
            this.stateBar.Size = new System.Drawing.Size(584, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tbPlateWidthList);
            this.pnlPrincipal.Controls.Add(this.labelX3);
            this.pnlPrincipal.Controls.Add(this.tbStoragelocationList);
            this.pnlPrincipal.Controls.Add(this.labelX2);
            this.pnlPrincipal.Controls.Add(this.tbSite);
            this.pnlPrincipal.Controls.Add(this.lblSite);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.textBoxX1);
            this.pnlPrincipal.Size = new System.Drawing.Size(584, 171);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // textBoxX1
            // 
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "DivaltoUrl", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxX1.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxX1.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxX1.FocusHighlightEnabled = true;
            this.textBoxX1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxX1.Location = new System.Drawing.Point(133, 25);
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.Size = new System.Drawing.Size(390, 20);
            this.textBoxX1.TabIndex = 0;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Dalsanix.StockImport.ImportOptions);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(24, 22);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(72, 23);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "Export path :";
            // 
            // lblSite
            // 
            this.lblSite.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSite.Location = new System.Drawing.Point(24, 57);
            this.lblSite.Name = "lblSite";
            this.lblSite.Size = new System.Drawing.Size(72, 23);
            this.lblSite.TabIndex = 2;
            this.lblSite.Text = "Site :";
            // 
            // tbSite
            // 
            this.tbSite.Border.Class = "TextBoxBorder";
            this.tbSite.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSite.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "SiteName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbSite.DisabledBackColor = System.Drawing.Color.White;
            this.tbSite.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbSite.FocusHighlightEnabled = true;
            this.tbSite.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSite.Location = new System.Drawing.Point(133, 60);
            this.tbSite.Name = "tbSite";
            this.tbSite.Size = new System.Drawing.Size(188, 20);
            this.tbSite.TabIndex = 3;
            // 
            // tbStoragelocationList
            // 
            this.tbStoragelocationList.Border.Class = "TextBoxBorder";
            this.tbStoragelocationList.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbStoragelocationList.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "StorageLocationList", true));
            this.tbStoragelocationList.DisabledBackColor = System.Drawing.Color.White;
            this.tbStoragelocationList.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbStoragelocationList.FocusHighlightEnabled = true;
            this.tbStoragelocationList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbStoragelocationList.Location = new System.Drawing.Point(133, 95);
            this.tbStoragelocationList.Name = "tbStoragelocationList";
            this.tbStoragelocationList.Size = new System.Drawing.Size(188, 20);
            this.tbStoragelocationList.TabIndex = 5;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(24, 92);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(103, 23);
            this.labelX2.TabIndex = 4;
            this.labelX2.Text = "Storage location :";
            // 
            // tbPlateWidthList
            // 
            this.tbPlateWidthList.Border.Class = "TextBoxBorder";
            this.tbPlateWidthList.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPlateWidthList.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "PlateWidthList", true));
            this.tbPlateWidthList.DisabledBackColor = System.Drawing.Color.White;
            this.tbPlateWidthList.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPlateWidthList.FocusHighlightEnabled = true;
            this.tbPlateWidthList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPlateWidthList.Location = new System.Drawing.Point(133, 130);
            this.tbPlateWidthList.Name = "tbPlateWidthList";
            this.tbPlateWidthList.Size = new System.Drawing.Size(188, 20);
            this.tbPlateWidthList.TabIndex = 7;
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(24, 127);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(103, 23);
            this.labelX3.TabIndex = 6;
            this.labelX3.Text = "Plate width :";
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(584, 213);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private ElnoRa.SPTextBox textBoxX1;
		private ElnoRa.SPTextBox tbSite;
        private DevComponents.DotNetBar.LabelX lblSite;
        private ElnoRa.SPTextBox tbStoragelocationList;
        private DevComponents.DotNetBar.LabelX labelX2;
		private ElnoRa.SPTextBox tbPlateWidthList;
        private DevComponents.DotNetBar.LabelX labelX3;
        internal System.Windows.Forms.BindingSource bsOptions;
        private DevComponents.DotNetBar.LabelX labelX1;
    }
}
