namespace Jalvavel.WorkshopAssistant.Forms;

public partial class FormListCheckingProductionJob
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components;

	public DevComponents.DotNetBar.Bar barBtnAction;
	internal DevComponents.DotNetBar.PanelEx pnlTop;
	internal ElnoRa.SP_DataGridView dgvEmployee;
	public DevComponents.DotNetBar.ButtonItem btnOk;

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListCheckingProductionJob));
		barBtnAction = new DevComponents.DotNetBar.Bar();
		btnOk = new DevComponents.DotNetBar.ButtonItem();
		pnlTop = new DevComponents.DotNetBar.PanelEx();
		dgvEmployee = new ElnoRa.SP_DataGridView();
		((System.ComponentModel.ISupportInitialize)barBtnAction).BeginInit();
		pnlTop.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)dgvEmployee).BeginInit();
		SuspendLayout();
		// 
		// barBtnAction
		// 
		barBtnAction.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
		barBtnAction.Dock = System.Windows.Forms.DockStyle.Bottom;
		barBtnAction.Font = new System.Drawing.Font("Lucida Sans Unicode", 9F);
		barBtnAction.IsMaximized = false;
		barBtnAction.ItemSpacing = 15;
		barBtnAction.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOk });
		barBtnAction.Location = new System.Drawing.Point(0, 322);
		barBtnAction.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
		barBtnAction.Name = "barBtnAction";
		barBtnAction.Size = new System.Drawing.Size(734, 39);
		barBtnAction.Stretch = true;
		barBtnAction.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		barBtnAction.TabIndex = 11;
		barBtnAction.TabStop = false;
		barBtnAction.Text = "barButtonAction";
		// 
		// btnOk
		// 
		btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
		btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
		btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
		btnOk.Name = "btnOk";
		btnOk.Text = "Ok";
		// 
		// pnlTop
		// 
		pnlTop.CanvasColor = System.Drawing.SystemColors.Control;
		pnlTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		pnlTop.Controls.Add(dgvEmployee);
		pnlTop.DisabledBackColor = System.Drawing.Color.Empty;
		pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
		pnlTop.Location = new System.Drawing.Point(0, 0);
		pnlTop.Name = "pnlTop";
		pnlTop.Size = new System.Drawing.Size(734, 322);
		pnlTop.Style.Alignment = System.Drawing.StringAlignment.Center;
		pnlTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		pnlTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		pnlTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		pnlTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		pnlTop.Style.GradientAngle = 90;
		pnlTop.TabIndex = 13;
		// 
		// dgvEmployee
		// 
		dgvEmployee.AllowExpandButtons = false;
		dgvEmployee.AllowUserToAddRows = false;
		dgvEmployee.AllowUserToChangeEditGrid = false;
		dgvEmployee.AllowUserToDeleteRows = false;
		dgvEmployee.AllowUserToResizeColumns = true;
		dgvEmployee.AllowUserToResizeRows = false;
		dgvEmployee.AutoGenerateColumns = false;
		dgvEmployee.BackgroundColor = System.Drawing.Color.White;
		dgvEmployee.CanEditGrid = true;
		dgvEmployee.CanShowToolBar = false;
		dgvEmployee.ColumnHeaderVisible = true;
		dgvEmployee.ColumnHeadersHeight = 32;
		dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
		dataGridViewCellStyle1.Font = new System.Drawing.Font("Lucida Sans Unicode", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
		dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
		dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		dgvEmployee.DataMember = "";
		dgvEmployee.DataSource = null;
		dgvEmployee.DefaultCellStyle = dataGridViewCellStyle1;
		dgvEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
		dgvEmployee.EditGrid = true;
		dgvEmployee.EnableButtonNewInBar = false;
		dgvEmployee.EnableButtonSupprInBar = false;
		dgvEmployee.EnableWaitAnim = false;
		dgvEmployee.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
		dgvEmployee.Location = new System.Drawing.Point(0, 0);
		dgvEmployee.ManualConfigMode = false;
		dgvEmployee.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
		dgvEmployee.MultiSelect = true;
		dgvEmployee.Name = "dgvEmployee";
		dgvEmployee.OverridedParent = null;
		dgvEmployee.RowHeadersVisible = true;
		dgvEmployee.RowHeadersWidth = 32;
		dgvEmployee.RowTemplateHeight = 32;
		dgvEmployee.SaveConfig = false;
		dgvEmployee.ShowColumnContextMenu = true;
		dgvEmployee.ShowToolBar = true;
		dgvEmployee.Size = new System.Drawing.Size(734, 322);
		dgvEmployee.SortString = null;
		dgvEmployee.StringAlphaNumeric = true;
		dgvEmployee.SupportFiltering = false;
		dgvEmployee.SupportMove = false;
		dgvEmployee.TabIndex = 3;
		dgvEmployee.TradContext = 0;
		dgvEmployee.VirtualMode = false;
		// 
		// FormListCheckingProductionJob
		// 
		AutoSize = true;
		AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		ClientSize = new System.Drawing.Size(734, 361);
		Controls.Add(pnlTop);
		Controls.Add(barBtnAction);
		DoubleBuffered = true;
		Font = new System.Drawing.Font("Lucida Sans Unicode", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		HelpId = 214;
		Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		KeyPreview = true;
		Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
		MinimumSize = new System.Drawing.Size(750, 400);
		Name = "FormListCheckingProductionJob";
		Sizable = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		Text = "";
		TitleText = "FormListCheckingProductionJob";
		((System.ComponentModel.ISupportInitialize)barBtnAction).EndInit();
		pnlTop.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)dgvEmployee).EndInit();
		ResumeLayout(false);
	}
}
