/*
 * A Windows Forms options dialog that inherits its status bar and main panel from a base
 * export-options form, then lays out export settings inside that panel. Its preview, program-path,
 * temporary-folder and optimize controls are data-bound through one binding source typed to
 * ExportOptions. Other code reads or supplies option values by working with that binding source's
 * data.
 */
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml
{
	/// <summary>
	/// Summary description for FrmExportOptions.
	/// </summary>
	public class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions
	{
		#region Controles e variáveis globais de componentes
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.LabelX labelX1;
		/// <summary>
		/// Holds no new rows (AllowNew is off); each bound control reads and writes an
		/// ExportOptions property through it.
		/// </summary>
		internal System.Windows.Forms.BindingSource bsOptions;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chbShowsPreview;
		internal ElnoRa.FileTextBox ptbExePath;
		private DevComponents.DotNetBar.LabelX labelX3;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chbOptimizeFlag;
		/// <summary>
		/// Its Text binding gives no update mode, so edits reach TempFiles on validation rather
		/// than on every keystroke.
		/// </summary>
		internal ElnoRa.PathTextBox ptbTempFiles;
		internal ElnoRa.SpTreeView sptvSimProjWs;
		private DevComponents.AdvTree.NodeConnector nodeConnector10;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.DotNetBar.LabelX labelX4;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chbCheckLenghts;
		internal DevComponents.DotNetBar.LabelX lblOptimizeFlag;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chbExistingMEF;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chbDeleteFiles;
		internal DevComponents.DotNetBar.LabelX lblDeleteFiles;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chbSendProtectServer;
		/// <summary>
		/// Groups two radio-style mode choices; the Optimize choice starts checked.
		/// </summary>
		internal ElnoRa.RadioButtonPanel rbpMode;
		internal DevComponents.DotNetBar.Controls.CheckBoxX cbModeOptimi;
		internal DevComponents.DotNetBar.Controls.CheckBoxX cbModePreviewCurrent;
		internal DevComponents.DotNetBar.LabelX lblShowsPreview;
		internal DevComponents.DotNetBar.LabelX lblCheckLenghts;
		internal DevComponents.DotNetBar.LabelX lblExistingMEF;
		internal DevComponents.DotNetBar.LabelX lblSendProtectServer;
		#endregion
		public FormExportOptions()
		{
			this.InitializeComponent();
		}
		#region Código gerado pelo Windows Form Designer
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only explicit disposal releases the components container, which owns bsOptions.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportOptions));
			this.nodeConnector10 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.lblShowsPreview = new DevComponents.DotNetBar.LabelX();
			this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
			this.chbShowsPreview = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.ptbExePath = new ElnoRa.FileTextBox();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.ptbTempFiles = new ElnoRa.PathTextBox();
			this.chbOptimizeFlag = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lblOptimizeFlag = new DevComponents.DotNetBar.LabelX();
			this.sptvSimProjWs = new ElnoRa.SpTreeView();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.chbCheckLenghts = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lblCheckLenghts = new DevComponents.DotNetBar.LabelX();
			this.lblExistingMEF = new DevComponents.DotNetBar.LabelX();
			this.chbExistingMEF = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lblDeleteFiles = new DevComponents.DotNetBar.LabelX();
			this.chbDeleteFiles = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lblSendProtectServer = new DevComponents.DotNetBar.LabelX();
			this.chbSendProtectServer = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rbpMode = new ElnoRa.RadioButtonPanel();
			this.cbModeOptimi = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbModePreviewCurrent = new DevComponents.DotNetBar.Controls.CheckBoxX();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sptvSimProjWs)).BeginInit();
			this.rbpMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// stateBar
			// 
			this.stateBar.Location = new System.Drawing.Point(0, 568);
			this.stateBar.Size = new System.Drawing.Size(798, 42);
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.rbpMode);
			this.pnlPrincipal.Controls.Add(this.lblSendProtectServer);
			this.pnlPrincipal.Controls.Add(this.chbSendProtectServer);
			this.pnlPrincipal.Controls.Add(this.chbDeleteFiles);
			this.pnlPrincipal.Controls.Add(this.lblDeleteFiles);
			this.pnlPrincipal.Controls.Add(this.lblExistingMEF);
			this.pnlPrincipal.Controls.Add(this.chbExistingMEF);
			this.pnlPrincipal.Controls.Add(this.lblCheckLenghts);
			this.pnlPrincipal.Controls.Add(this.chbCheckLenghts);
			this.pnlPrincipal.Controls.Add(this.labelX4);
			this.pnlPrincipal.Controls.Add(this.sptvSimProjWs);
			this.pnlPrincipal.Controls.Add(this.chbOptimizeFlag);
			this.pnlPrincipal.Controls.Add(this.lblOptimizeFlag);
			this.pnlPrincipal.Controls.Add(this.ptbTempFiles);
			this.pnlPrincipal.Controls.Add(this.labelX3);
			this.pnlPrincipal.Controls.Add(this.ptbExePath);
			this.pnlPrincipal.Controls.Add(this.chbShowsPreview);
			this.pnlPrincipal.Controls.Add(this.lblShowsPreview);
			this.pnlPrincipal.Controls.Add(this.labelX1);
			this.pnlPrincipal.Size = new System.Drawing.Size(798, 568);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// labelX1
			// 
			// 
			// 
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Location = new System.Drawing.Point(12, 16);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(121, 23);
			this.labelX1.TabIndex = 8;
			this.labelX1.Text = "Caminho e file do programa a ser executado:";
			// 
			// lblShowsPreview
			// 
			// 
			// 
			// 
			this.lblShowsPreview.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblShowsPreview.Location = new System.Drawing.Point(660, 19);
			this.lblShowsPreview.Name = "lblShowsPreview";
			this.lblShowsPreview.Size = new System.Drawing.Size(114, 23);
			this.lblShowsPreview.TabIndex = 9;
			this.lblShowsPreview.Text = "Mostra preview";
			// 
			// bsOptions
			// 
			this.bsOptions.AllowNew = false;
			this.bsOptions.DataSource = typeof(ExportOptions);
			// 
			// chbShowsPreview
			// 
			// 
			// 
			// 
			this.chbShowsPreview.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbShowsPreview.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ShowsPreview", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chbShowsPreview.Location = new System.Drawing.Point(639, 19);
			this.chbShowsPreview.Name = "chbShowsPreview";
			this.chbShowsPreview.Size = new System.Drawing.Size(14, 23);
			this.chbShowsPreview.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbShowsPreview.TabIndex = 3;
			// 
			// ptbExePath
			// 
			this.ptbExePath.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.ptbExePath.Border.Class = "TextBoxBorder";
			this.ptbExePath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ptbExePath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "ExePath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.ptbExePath.DirectoryErrorString = "Caminho não existe ou irrealizável";
			this.ptbExePath.DisabledBackColor = System.Drawing.Color.White;
			this.ptbExePath.FillMode = ElnoRa.FileTextBoxFillMode.RelativeToBasePath;
			this.ptbExePath.Filter = "Arquivos executáveis|*.exe";
			this.ptbExePath.ForeColor = System.Drawing.Color.Black;
			this.ptbExePath.InitialDirectory = "";
			this.ptbExePath.Location = new System.Drawing.Point(141, 19);
			this.ptbExePath.Name = "ptbExePath";
			this.ptbExePath.Size = new System.Drawing.Size(310, 20);
			this.ptbExePath.TabIndex = 0;
			this.ptbExePath.ValidateOnValidPath = false;
			// 
			// labelX3
			// 
			// 
			// 
			// 
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX3.Location = new System.Drawing.Point(12, 47);
			this.labelX3.Name = "labelX3";
			this.labelX3.Size = new System.Drawing.Size(121, 23);
			this.labelX3.TabIndex = 14;
			this.labelX3.Text = "Pasta para arquivos temporários";
			// 
			// ptbTempFiles
			// 
			this.ptbTempFiles.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "TempFiles", true));
			// 
			// 
			// 
			this.ptbTempFiles.BackgroundStyle.Class = "TextBoxBorder";
			this.ptbTempFiles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ptbTempFiles.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ptbTempFiles.Location = new System.Drawing.Point(141, 50);
			this.ptbTempFiles.MandatoryField = false;
			this.ptbTempFiles.Name = "ptbTempFiles";
			this.ptbTempFiles.ShowNewFolderButton = false;
			this.ptbTempFiles.Size = new System.Drawing.Size(310, 20);
			this.ptbTempFiles.TabIndex = 1;
			this.ptbTempFiles.Text = "";
			// 
			// chbOptimizeFlag
			// 
			this.chbOptimizeFlag.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "OptimizeFlag", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			// 
			// 
			// 
			this.chbOptimizeFlag.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbOptimizeFlag.Location = new System.Drawing.Point(639, 47);
			this.chbOptimizeFlag.Name = "chbOptimizeFlag";
			this.chbOptimizeFlag.Size = new System.Drawing.Size(14, 23);
			this.chbOptimizeFlag.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbOptimizeFlag.TabIndex = 4;
			// 
			// lblOptimizeFlag
			// 
			// 
			// 
			// 
			this.lblOptimizeFlag.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblOptimizeFlag.Location = new System.Drawing.Point(660, 48);
			this.lblOptimizeFlag.Name = "lblOptimizeFlag";
			this.lblOptimizeFlag.Size = new System.Drawing.Size(114, 23);
			this.lblOptimizeFlag.TabIndex = 18;
			this.lblOptimizeFlag.Text = "Otimizar arquivos";
			// 
			// sptvSimProjWs
			// 
			this.sptvSimProjWs.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.sptvSimProjWs.AllowUserToResizeColumns = false;
			// 
			// 
			// 
			this.sptvSimProjWs.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
			this.sptvSimProjWs.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
			this.sptvSimProjWs.BackgroundStyle.Class = "TreeBorderKey";
			this.sptvSimProjWs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.sptvSimProjWs.EnableMassageOverlay = false;
			this.sptvSimProjWs.EnableWaitAnim = false;
			this.sptvSimProjWs.ExpandLineColor = System.Drawing.Color.Black;
			this.sptvSimProjWs.ExpandNodeOnDoubleClick = true;
			this.sptvSimProjWs.LicenseKey = "YOUR-ADVTREE-LICENSE-KEY";
			this.sptvSimProjWs.Location = new System.Drawing.Point(12, 140);
			this.sptvSimProjWs.Menu = null;
			this.sptvSimProjWs.MessageOverlay = "";
			this.sptvSimProjWs.Name = "sptvSimProjWs";
			this.sptvSimProjWs.NodesConnector = this.nodeConnector10;
			this.sptvSimProjWs.NodeStyle = this.elementStyle1;
			this.sptvSimProjWs.PathSeparator = ";";
			this.sptvSimProjWs.Size = new System.Drawing.Size(774, 419);
			this.sptvSimProjWs.Styles.Add(this.elementStyle1);
			this.sptvSimProjWs.SuspendExpandChanging = false;
			this.sptvSimProjWs.TabIndex = 9;
			this.sptvSimProjWs.Text = "spTreeView1";
			// 
			// nodeConnector10
			// 
			this.nodeConnector10.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle1
			// 
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// labelX4
			// 
			// 
			// 
			// 
			this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX4.Location = new System.Drawing.Point(8, 109);
			this.labelX4.Name = "labelX4";
			this.labelX4.Size = new System.Drawing.Size(443, 23);
			this.labelX4.TabIndex = 24;
			this.labelX4.Text = "Isolando o conjunto de simulação, não corrigirá itens:";
			// 
			// chbCheckLenghts
			// 
			// 
			// 
			// 
			this.chbCheckLenghts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbCheckLenghts.Location = new System.Drawing.Point(467, 76);
			this.chbCheckLenghts.Name = "chbCheckLenghts";
			this.chbCheckLenghts.Size = new System.Drawing.Size(14, 23);
			this.chbCheckLenghts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbCheckLenghts.TabIndex = 5;
			// 
			// lblCheckLenghts
			// 
			// 
			// 
			// 
			this.lblCheckLenghts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCheckLenghts.Location = new System.Drawing.Point(487, 77);
			this.lblCheckLenghts.Name = "lblCheckLenghts";
			this.lblCheckLenghts.Size = new System.Drawing.Size(114, 23);
			this.lblCheckLenghts.TabIndex = 26;
			this.lblCheckLenghts.Text = "Checar comprimentos";
			// 
			// lblExistingMEF
			// 
			// 
			// 
			// 
			this.lblExistingMEF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblExistingMEF.Location = new System.Drawing.Point(487, 105);
			this.lblExistingMEF.Name = "lblExistingMEF";
			this.lblExistingMEF.Size = new System.Drawing.Size(160, 23);
			this.lblExistingMEF.TabIndex = 28;
			this.lblExistingMEF.Text = "Existência de arquivos MEF";
			// 
			// chbExistingMEF
			// 
			// 
			// 
			// 
			this.chbExistingMEF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbExistingMEF.Location = new System.Drawing.Point(467, 104);
			this.chbExistingMEF.Name = "chbExistingMEF";
			this.chbExistingMEF.Size = new System.Drawing.Size(14, 23);
			this.chbExistingMEF.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbExistingMEF.TabIndex = 6;
			// 
			// lblDeleteFiles
			// 
			// 
			// 
			// 
			this.lblDeleteFiles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDeleteFiles.Location = new System.Drawing.Point(660, 105);
			this.lblDeleteFiles.Name = "lblDeleteFiles";
			this.lblDeleteFiles.Size = new System.Drawing.Size(127, 23);
			this.lblDeleteFiles.TabIndex = 29;
			this.lblDeleteFiles.Text = "Deletar arquivos";
			// 
			// chbDeleteFiles
			// 
			// 
			// 
			// 
			this.chbDeleteFiles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbDeleteFiles.Location = new System.Drawing.Point(639, 105);
			this.chbDeleteFiles.Name = "chbDeleteFiles";
			this.chbDeleteFiles.Size = new System.Drawing.Size(14, 23);
			this.chbDeleteFiles.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbDeleteFiles.TabIndex = 8;
			// 
			// lblSendProtectServer
			// 
			// 
			// 
			// 
			this.lblSendProtectServer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSendProtectServer.Location = new System.Drawing.Point(660, 77);
			this.lblSendProtectServer.Name = "lblSendProtectServer";
			this.lblSendProtectServer.Size = new System.Drawing.Size(127, 23);
			this.lblSendProtectServer.TabIndex = 32;
			this.lblSendProtectServer.Text = "Enviar para Jalvavel Protect";
			// 
			// chbSendProtectServer
			// 
			// 
			// 
			// 
			this.chbSendProtectServer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbSendProtectServer.Location = new System.Drawing.Point(639, 77);
			this.chbSendProtectServer.Name = "chbSendProtectServer";
			this.chbSendProtectServer.Size = new System.Drawing.Size(14, 23);
			this.chbSendProtectServer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbSendProtectServer.TabIndex = 7;
			// 
			// rbpMode
			// 
			this.rbpMode.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.rbpMode.CanvasColor = System.Drawing.SystemColors.Control;
			this.rbpMode.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.rbpMode.Controls.Add(this.cbModeOptimi);
			this.rbpMode.Controls.Add(this.cbModePreviewCurrent);
			this.rbpMode.DisabledBackColor = System.Drawing.Color.Empty;
			this.rbpMode.Location = new System.Drawing.Point(457, 3);
			this.rbpMode.Name = "rbpMode";
			this.rbpMode.Size = new System.Drawing.Size(176, 68);
			this.rbpMode.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.rbpMode.Style.BackColorGradientAngle = 90;
			this.rbpMode.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.rbpMode.Style.BorderBottomWidth = 1;
			this.rbpMode.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.rbpMode.Style.BorderLeftWidth = 1;
			this.rbpMode.Style.BorderRightWidth = 1;
			this.rbpMode.Style.BorderTopWidth = 1;
			this.rbpMode.Style.CornerDiameter = 4;
			this.rbpMode.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbpMode.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.rbpMode.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbpMode.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbpMode.TabIndex = 2;
			this.rbpMode.Text = "Selecione o modo para exportar";
			this.rbpMode.Value = 0;
			this.rbpMode.ValueObject = 0;
			// 
			// cbModeOptimi
			// 
			this.cbModeOptimi.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.cbModeOptimi.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbModeOptimi.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.cbModeOptimi.Checked = true;
			this.cbModeOptimi.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbModeOptimi.CheckValue = "Optimize";
			this.cbModeOptimi.Location = new System.Drawing.Point(10, 27);
			this.cbModeOptimi.Name = "cbModeOptimi";
			this.cbModeOptimi.Size = new System.Drawing.Size(149, 23);
			this.cbModeOptimi.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbModeOptimi.TabIndex = 0;
			this.cbModeOptimi.Text = "Modo: Optimize";
			// 
			// cbModePreviewCurrent
			// 
			this.cbModePreviewCurrent.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.cbModePreviewCurrent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbModePreviewCurrent.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.cbModePreviewCurrent.Location = new System.Drawing.Point(10, 1);
			this.cbModePreviewCurrent.Name = "cbModePreviewCurrent";
			this.cbModePreviewCurrent.Size = new System.Drawing.Size(149, 23);
			this.cbModePreviewCurrent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbModePreviewCurrent.TabIndex = 1;
			this.cbModePreviewCurrent.TabStop = false;
			this.cbModePreviewCurrent.Text = "Modo: Preview Current";
			// 
			// FrmExportOptions
			// 
			this.ClientSize = new System.Drawing.Size(798, 610);
			this.HelpId = 159;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmExportOptions";
			this.ShowInTaskbar = false;
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sptvSimProjWs)).EndInit();
			this.rbpMode.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
