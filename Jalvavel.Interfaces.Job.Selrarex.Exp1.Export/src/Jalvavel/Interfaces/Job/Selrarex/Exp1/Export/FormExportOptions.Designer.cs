using System.ComponentModel;
using System.Windows.Forms;

using ElnoRa;
using ValvoNia.Base.Xls;

using Jalvavel.Forms;
using ValvoNia.Base.Enums;

namespace Jalvavel.Interfaces.Job.Selrarex.Exp1.Export
{
	public partial class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions
	{
		public FormExportOptions()
		{
			InitializeComponent();
		}

		//Form remplace Dispose pour nettoyer la liste des composants.
		[System.Diagnostics.DebuggerNonUserCode()]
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

		//Requise par le Concepteur Windows Form
		private System.ComponentModel.IContainer components;

		//REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
		//Elle peut être modifiée en utilisant le Concepteur Windows Form.  
		//Ne la modifiez pas en utilisant l'éditeur de code.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
		  System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
		  this.components = new System.ComponentModel.Container();
		  this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
		  this.dgvOptions = new ElnoRa.SP_DataGridView();
		  this.bsMaterialCodeInfo = new System.Windows.Forms.BindingSource(this.components);
		  this.lblCSVSeparator = new DevComponents.DotNetBar.LabelX();
		  this.tbCSVSeparator = new ElnoRa.SPTextBox();
		  this.lblFormat = new DevComponents.DotNetBar.LabelX();
		  this.cbFormat = new ElnoRa.SpComboBox();
		  this.upImportUnit = new ElnoRa.UnitPicker();
		  this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
		  ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
		  this.pnlPrincipal.SuspendLayout();
		  ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
		  ((System.ComponentModel.ISupportInitialize)(this.dgvOptions)).BeginInit();
		  ((System.ComponentModel.ISupportInitialize)(this.bsMaterialCodeInfo)).BeginInit();
		  ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
		  this.SuspendLayout();
		  // 
		  // stateBar
		  // 
		  this.stateBar.Location = new System.Drawing.Point(0, 430);
		  this.stateBar.Size = new System.Drawing.Size(584, 42);
		  // 
		  // pnlPrincipal
		  // 
		  // 
		  // Contenu masqué
		  // 
		  this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
		  this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		  this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		  this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		  this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		  this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
		  this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		  this.pnlPrincipal.Style.GradientAngle = 90;
		  this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
		  this.pnlPrincipal.Controls.Add(this.lblFormat);
		  this.pnlPrincipal.Controls.Add(this.cbFormat);
		  this.pnlPrincipal.Controls.Add(this.dgvOptions);
		  this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
		  this.pnlPrincipal.Size = new System.Drawing.Size(584, 430);
		  // 
		  // bsOptions
		  // 
		  this.bsOptions.DataSource = typeof(ExportOptions);
		  // 
		  // dgvOptions
		  // 
		  this.dgvOptions.AllowUserToAddRows = true;
		  this.dgvOptions.AllowUserToChangeEditGrid = false;
		  this.dgvOptions.AllowUserToDeleteRows = true;
		  this.dgvOptions.AllowUserToResizeColumns = true;
		  this.dgvOptions.AllowUserToResizeRows = false;
		  this.dgvOptions.AutoGenerateColumns = false;
		  this.dgvOptions.BackgroundColor = System.Drawing.Color.White;
		  this.dgvOptions.CanEditGrid = true;
		  this.dgvOptions.CanShowToolBar = true;
		  this.dgvOptions.ColumnHeaderVisible = true;
		  this.dgvOptions.DataMember = "";
		  this.dgvOptions.DataSource = this.bsMaterialCodeInfo;
		  this.dgvOptions.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
		  this.dgvOptions.Location = new System.Drawing.Point(0, 36);
		  this.dgvOptions.MultiSelect = false;
		  this.dgvOptions.Name = "dgvOptions";
		  this.dgvOptions.Padding = new Padding(5);
		  this.dgvOptions.RowHeadersVisible = true;
		  DataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
		  DataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
		  DataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
		  DataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		  DataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
		  DataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		  this.dgvOptions.DefaultCellStyle = DataGridViewCellStyle1;
		  this.dgvOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
		  this.dgvOptions.EditGrid = true;
		  this.dgvOptions.EnableButtonNewInBar = true;
		  this.dgvOptions.EnableButtonSupprInBar = true;
		  this.dgvOptions.EnableWaitAnim = false;
		  this.dgvOptions.SaveConfig = false;
		  this.dgvOptions.ShowColumnContextMenu = true;
		  this.dgvOptions.ShowToolBar = true;
		  this.dgvOptions.Size = new System.Drawing.Size(584, 394);
		  this.dgvOptions.SortString = null;
		  this.dgvOptions.SupportFiltering = false;
		  this.dgvOptions.TabIndex = 2;
		  this.dgvOptions.VirtualMode = false;
		  // 
		  // bsMaterialCodeInfo
		  // 
		  this.bsMaterialCodeInfo.DataMember = "MaterialCodeInfoList";
		  this.bsMaterialCodeInfo.DataSource = this.bsOptions;
		  // 
		  // lblCSVSeparator
		  // 
		  // 
		  // 
		  // 
		  this.lblCSVSeparator.BackColor = System.Drawing.Color.Transparent;
		  this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		  this.lblCSVSeparator.Location = new System.Drawing.Point(12, 11);
		  this.lblCSVSeparator.Name = "lblCSVSeparator";
		  this.lblCSVSeparator.Size = new System.Drawing.Size(90, 18);
		  this.lblCSVSeparator.TabIndex = 10;
		  this.lblCSVSeparator.Text = "CSV Separator";
		  // 
		  // tbCSVSeparator
		  // 
		  // 
		  // 
		  // 
		  this.tbCSVSeparator.Border.Class = "TextBoxBorder";
		  this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		  this.tbCSVSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "CSVSeparator", true, DataSourceUpdateMode.OnPropertyChanged));
		  this.tbCSVSeparator.Enabled = false;
		  this.tbCSVSeparator.Location = new System.Drawing.Point(127, 10);
		  this.tbCSVSeparator.MaxLength = 1;
		  this.tbCSVSeparator.Name = "tbCSVSeparator";
		  this.tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
		  this.tbCSVSeparator.TabIndex = 0;
		  this.tbCSVSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		  // 
		  // lblFormat
		  // 
		  // 
		  // 
		  // 
		  this.lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		  this.lblFormat.Location = new System.Drawing.Point(317, 35);
		  this.lblFormat.Name = "lblFormat";
		  this.lblFormat.Size = new System.Drawing.Size(100, 23);
		  this.lblFormat.TabIndex = 7;
		  this.lblFormat.Text = "Format Cut File";
		  this.lblFormat.Visible = false;
		  // 
		  // cbFormat
		  // 
		  this.cbFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		  this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		  this.cbFormat.FormattingEnabled = true;
		  this.cbFormat.ItemHeight = 14;
		  this.cbFormat.Location = new System.Drawing.Point(432, 36);
		  this.cbFormat.Name = "cbFormat";
		  this.cbFormat.Size = new System.Drawing.Size(130, 20);
		  this.cbFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
		  this.cbFormat.TabIndex = 8;
		  this.cbFormat.Visible = false;
		  // 
		  // upImportUnit
		  // 
		  this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
		  this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
		  this.upImportUnit.Name = "upImportUnit";
		  this.upImportUnit.SP_Type = MeasurementType.Length;
		  this.upImportUnit.SP_Unite = Unite.Metrique;
		  this.upImportUnit.SP_UniteObject = 1;
		  this.upImportUnit.Size = new System.Drawing.Size(250, 20);
		  this.upImportUnit.TabIndex = 1;
		  this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_UniteObject", this.bsOptions, "Unit", true, DataSourceUpdateMode.OnPropertyChanged));
		  this.pnlPrincipal.Controls.Add(this.upImportUnit);
		  this.upImportUnit.Location = new System.Drawing.Point(330, 10);
		  this.upImportUnit.Visible = false;
		  // 
		  // errorProviderForm
		  // 
		  this.errorProviderForm.ContainerControl = this;
		  // 
		  // FormExportOptions
		  // 
		  // 
		  // 
		  // 
		  this.DialogBottomPanel.BackColor = System.Drawing.Color.FromArgb(213, 223, 229);
		  this.DialogBottomPanel.BackColor2 = System.Drawing.Color.White;
		  this.DialogBottomPanel.BackColorGradientAngle = 90;
		  this.DialogBottomPanel.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Stretch;
		  this.DialogBottomPanel.Border.BorderColor = System.Drawing.Color.FromArgb(213, 223, 229);
		  this.DialogBottomPanel.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		  this.DialogBottomPanel.Border.BorderTopColor = System.Drawing.Color.FromArgb(166, 166, 166);
		  this.DialogBottomPanel.Border.BorderTopWidth = 1;
		  this.DialogBottomPanel.Border.CornerDiameter = 8;
		  this.DialogBottomPanel.Border.Corners = ((DevComponents.DotNetBar.eBorderCorners)((((DevComponents.DotNetBar.eBorderCorners.TopLeft | DevComponents.DotNetBar.eBorderCorners.TopRight)
					  | DevComponents.DotNetBar.eBorderCorners.BottomLeft)
					  | DevComponents.DotNetBar.eBorderCorners.BottomRight)));
		  this.DialogBottomPanel.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
		  this.DialogBottomPanel.Border.DashPattern = null;
		  this.DialogBottomPanel.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
		  this.ClientSize = new System.Drawing.Size(584, 472);
		  this.Name = "FormExportOptions";
		  this.ShowInTaskbar = false;
		  ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
		  this.pnlPrincipal.ResumeLayout(false);
		  ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
		  ((System.ComponentModel.ISupportInitialize)(this.dgvOptions)).EndInit();
		  ((System.ComponentModel.ISupportInitialize)(this.bsMaterialCodeInfo)).EndInit();
		  ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
		  this.ResumeLayout(false);
		}
		public BindingSource bsOptions;
		internal SP_DataGridView dgvOptions;
		private DevComponents.DotNetBar.LabelX lblCSVSeparator;
		internal SPTextBox tbCSVSeparator;
		private DevComponents.DotNetBar.LabelX lblFormat;
		internal SpComboBox cbFormat;
		internal UnitPicker upImportUnit;
		internal System.Windows.Forms.BindingSource bsMaterialCodeInfo;
		protected internal ElnoRa.ErrorProvider errorProviderForm;
	}
}
