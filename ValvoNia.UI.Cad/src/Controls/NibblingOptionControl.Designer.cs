using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Cad.Nibbling;
using ValvoNia.UI.Cad.Properties;
using DevComponents.DotNetBar;
using ValvoNia.Base;

namespace ValvoNia.UI.Cad.Controls;

partial class NibblingOptionControl
{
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

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
		this.dgvNibblingTools = new ElnoRa.SP_DataGridView();
		this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
		this.spTextBoxMesure1 = new ElnoRa.TexteBoxMesure();
		this.lblRoughness = new DevComponents.DotNetBar.LabelX();
		this.chkNibbling = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.bsNibblingOpt = new BindingSource(this.components);
		this.bindingSource1 = new BindingSource(this.components);
		this.panelEx2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dgvNibblingTools)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.bsNibblingOpt)).BeginInit();
		this.SuspendLayout();
		//
		// panelEx2
		//
		this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
		this.panelEx2.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
		this.panelEx2.Controls.Add(this.spTextBoxMesure1);
		this.panelEx2.Controls.Add(this.lblRoughness);
		this.panelEx2.Controls.Add(this.chkNibbling);
		this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
		this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
		this.panelEx2.Location = new System.Drawing.Point(0, 0);
		this.panelEx2.Margin = new System.Windows.Forms.Padding(0);
		this.panelEx2.Name = "panelEx2";
		this.panelEx2.Size = new System.Drawing.Size(413, 90);
		this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
		this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.panelEx2.Style.GradientAngle = 90;
		this.panelEx2.TabIndex = 0;
		//
		// spTextBoxMesure1
		//
		this.spTextBoxMesure1.BackColor = System.Drawing.Color.Transparent;
		this.spTextBoxMesure1.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsNibblingOpt, "Roughness", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		this.spTextBoxMesure1.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsNibblingOpt, "ActivateConversion", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		this.spTextBoxMesure1.Location = new System.Drawing.Point(144, 33);
		this.spTextBoxMesure1.Margin = new System.Windows.Forms.Padding(0);
		this.spTextBoxMesure1.MaximumSize = new System.Drawing.Size(1000, 20);
		this.spTextBoxMesure1.MinimumSize = new System.Drawing.Size(60, 20);
		this.spTextBoxMesure1.Name = "spTextBoxMesure1";
		this.spTextBoxMesure1.Size = new System.Drawing.Size(132, 20);
		this.spTextBoxMesure1.TabIndex = 33;
		this.spTextBoxMesure1.TextBoxBackColor = System.Drawing.SystemColors.Window;
		this.spTextBoxMesure1.TextBoxForeColor = System.Drawing.Color.Black;
		//
		// bsNibblingOpt
		//
		this.bsNibblingOpt.DataSource = typeof(NibblingOptions);
		//
		// lblRoughness
		//
		this.lblRoughness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.lblRoughness.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsNibblingOpt, "ActivateConversion", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		this.lblRoughness.Location = new System.Drawing.Point(28, 32);
		this.lblRoughness.Name = "lblRoughness";
		this.lblRoughness.Size = new System.Drawing.Size(113, 23);
		this.lblRoughness.TabIndex = 32;
		this.lblRoughness.Text = "Indice de rugosité";
		//
		// chkNibbling
		//
		this.chkNibbling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.chkNibbling.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsNibblingOpt, "ActivateConversion", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		this.chkNibbling.Location = new System.Drawing.Point(3, 3);
		this.chkNibbling.Name = "chkNibbling";
		this.chkNibbling.Size = new System.Drawing.Size(138, 23);
		this.chkNibbling.Style = eDotNetBarStyle.StyleManagerControlled;
		this.chkNibbling.TabIndex = 31;
		this.chkNibbling.Text = "Nibbling";
		//
		// bindingSource1
		//
		this.bindingSource1.DataMember = "Tools";
		this.bindingSource1.DataSource = this.bsNibblingOpt;
		//
		// dgvNibblingTools
		//
		this.dgvNibblingTools.AllowExpandButtons = false;
		this.dgvNibblingTools.AllowUserToAddRows = true;
		this.dgvNibblingTools.AllowUserToChangeEditGrid = true;
		this.dgvNibblingTools.AllowUserToDeleteRows = true;
		this.dgvNibblingTools.AllowUserToResizeColumns = true;
		this.dgvNibblingTools.AllowUserToResizeRows = false;
		this.dgvNibblingTools.AutoGenerateColumns = false;
		this.dgvNibblingTools.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
		this.dgvNibblingTools.CanEditGrid = true;
		this.dgvNibblingTools.CanShowToolBar = true;
		this.dgvNibblingTools.ColumnHeaderVisible = true;
		this.dgvNibblingTools.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsNibblingOpt, "ActivateConversion", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		this.dgvNibblingTools.DataMember = "";
		this.dgvNibblingTools.DataSource = this.bindingSource1;
		dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
		dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
		dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
		dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		this.dgvNibblingTools.DefaultCellStyle = dataGridViewCellStyle1;
		this.dgvNibblingTools.Dock = System.Windows.Forms.DockStyle.Fill;
		this.dgvNibblingTools.EditGrid = true;
		this.dgvNibblingTools.EnableButtonNewInBar = true;
		this.dgvNibblingTools.EnableButtonSupprInBar = true;
		this.dgvNibblingTools.EnableWaitAnim = false;
		this.dgvNibblingTools.GridColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(200)), ((System.Byte)(200)));
		this.dgvNibblingTools.Location = new System.Drawing.Point(0, 90);
		this.dgvNibblingTools.Margin = new System.Windows.Forms.Padding(4);
		this.dgvNibblingTools.MultiSelect = false;
		this.dgvNibblingTools.Name = "dgvNibblingTools";
		this.dgvNibblingTools.RowHeadersVisible = true;
		this.dgvNibblingTools.RowTemplateHeight = 31;
		this.dgvNibblingTools.SaveConfig = false;
		this.dgvNibblingTools.ShowColumnContextMenu = true;
		this.dgvNibblingTools.ShowToolBar = false;
		this.dgvNibblingTools.SortString = null;
		this.dgvNibblingTools.StringAlphaNumeric = true;
		this.dgvNibblingTools.SupportFiltering = false;
		this.dgvNibblingTools.Size = new System.Drawing.Size(413, 281);
		this.dgvNibblingTools.TabIndex = 29;
		this.dgvNibblingTools.TradContext = 0;
		this.dgvNibblingTools.VirtualMode = false;
		//
		// NibblingOptionControl
		//
		this.Controls.Add(this.dgvNibblingTools);
		this.Controls.Add(this.panelEx2);
		this.Name = "NibblingOptionControl";
		this.Size = new System.Drawing.Size(413, 371);
		this.panelEx2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dgvNibblingTools)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.bsNibblingOpt)).EndInit();
		this.ResumeLayout(false);
	}
}
