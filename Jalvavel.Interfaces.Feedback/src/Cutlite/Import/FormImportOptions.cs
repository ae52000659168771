/*
 * Edits import settings (database name, workstation name, port, machine connection string) in a
 * one-tab dialog of text boxes. RefreshOptionsFields copies an ImportOptions object into the boxes
 * and UpdateOptionsFromFields copies the box text back into one. Each box is also bound through
 * bsOptions, whose data source is the ImportOptions type.
 */
#region using

using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;

#endregion

namespace Jalvavel.Interfaces.Feedback.Cutlite.Import
{
	public class FormImportOptions : FormBaseImportOptions
	{
		#region constructor

		public FormImportOptions()
		{
			InitializeComponent();
		}

		#endregion

		#region internal methods

		internal void RefreshOptionsFields(ImportOptions options)
		{
			TbDatabase.Text = options.DataBaseName;
			tbWorkstation.Text = options.WorkstationName;
			TbPort.Text = options.Port.ToString();
			tbMachineConnectionString.Text = options.MachineConnectionString;
			// Passing false refreshes the bound values without re-reading the list's schema.
			bsOptions.ResetBindings(false);
		}

		internal void UpdateOptionsFromFields(ImportOptions options)
		{
			options.DataBaseName = TbDatabase.Text;
			options.WorkstationName = tbWorkstation.Text;
			options.MachineConnectionString = tbMachineConnectionString.Text;
			// A port that fails to parse as uint, such as "abc", "-1" or an empty box, leaves
			// options.Port at its previous value.
			if (uint.TryParse(TbPort.Text, out uint port))
			{
				options.Port = port;
			}
		}

		#endregion internal methods

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The container owns bsOptions and tiGeneral, so disposing it releases them too.
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Dispose

		#region IDE Generated Code

		[SuppressMessage("ReSharper", "RedundantArgumentDefaultValue")]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			lblDataBase = new LabelX();
			TbDatabase = new ElnoRa.SPTextBox();
			bsOptions = new BindingSource(components);
			lblWorkstation = new LabelX();
			tbWorkstation = new ElnoRa.SPTextBox();
			tsGeneral = new TabStrip();
			tiGeneral = new TabItem(components);
			PnlContent = new PanelEx();
			TbPort = new ElnoRa.SPTextBox();
			lblPort = new LabelX();
			btnRestoreDefault = new ButtonX();
			btnTestConnection = new ButtonX();
			lblMachineConnectionString = new LabelX();
			tbMachineConnectionString = new ElnoRa.SPTextBox();
			((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
			pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)bsOptions).BeginInit();
			PnlContent.SuspendLayout();
			SuspendLayout();
			// 
			// stateBar
			// 
			stateBar.Location = new System.Drawing.Point(0, 231);
			stateBar.Size = new System.Drawing.Size(608, 42);
			// 
			// pnlPrincipal
			// 
			pnlPrincipal.Controls.Add(PnlContent);
			pnlPrincipal.Controls.Add(tsGeneral);
			pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
			pnlPrincipal.Size = new System.Drawing.Size(608, 231);
			// 
			// pnlPrincipal.Style
			// 
			pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.DoubleLine;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Left;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
			pnlPrincipal.Style.GradientAngle = 90;
			// 
			// lblDatabase
			// 
			// 
			// lblDatabase.BackgroundStyle
			// 
			lblDataBase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblDataBase.Location = new System.Drawing.Point(18, 16);
			lblDataBase.Name = "lblDatabase";
			lblDataBase.Size = new System.Drawing.Size(88, 23);
			lblDataBase.TabIndex = 0;
			lblDataBase.Text = "DataBase name";
			// 
			// TbDatabase
			// 
			// 
			// TbDatabase.Border
			// 
			TbDatabase.Border.Class = "TextBoxBorder";
			TbDatabase.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			TbDatabase.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "DataBaseName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			TbDatabase.DisabledBackColor = System.Drawing.Color.White;
			TbDatabase.FocusHighlightColor = System.Drawing.SystemColors.Window;
			TbDatabase.FocusHighlightEnabled = true;
			TbDatabase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
			TbDatabase.Location = new System.Drawing.Point(140, 19);
			TbDatabase.Name = "TbDatabase";
			TbDatabase.PreventEnterBeep = true;
			TbDatabase.Size = new System.Drawing.Size(190, 20);
			TbDatabase.TabIndex = 1;
			// 
			// bsOptions
			// 
			bsOptions.DataSource = typeof(ImportOptions);
			// 
			// lblWorkstation
			// 
			// 
			// lblWorkstation.BackgroundStyle
			// 
			lblWorkstation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblWorkstation.Location = new System.Drawing.Point(18, 52);
			lblWorkstation.Name = "lblWorkstation";
			lblWorkstation.Size = new System.Drawing.Size(88, 23);
			lblWorkstation.TabIndex = 2;
			lblWorkstation.Text = "Workstation name";
			// 
			// tbWorkstation
			// 
			// 
			// tbWorkstation.Border
			// 
			tbWorkstation.Border.Class = "TextBoxBorder";
			tbWorkstation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbWorkstation.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "WorkstationName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			tbWorkstation.DisabledBackColor = System.Drawing.Color.White;
			tbWorkstation.FocusHighlightColor = System.Drawing.SystemColors.Window;
			tbWorkstation.FocusHighlightEnabled = true;
			tbWorkstation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
			tbWorkstation.Location = new System.Drawing.Point(140, 55);
			tbWorkstation.Name = "tbWorkstation";
			tbWorkstation.PreventEnterBeep = true;
			tbWorkstation.Size = new System.Drawing.Size(190, 20);
			tbWorkstation.TabIndex = 3;
			// 
			// tsGeneral
			// 
			tsGeneral.AutoSelectAttachedControl = true;
			tsGeneral.CanReorderTabs = true;
			tsGeneral.CloseButtonVisible = true;
			tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
			tsGeneral.ForeColor = System.Drawing.Color.Black;
			tsGeneral.Location = new System.Drawing.Point(20, 20);
			tsGeneral.Name = "tsGeneral";
			tsGeneral.SelectedTab = tiGeneral;
			tsGeneral.Size = new System.Drawing.Size(568, 27);
			tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
			tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
			tsGeneral.TabIndex = 4;
			tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			tsGeneral.Tabs.Add(tiGeneral);
			tsGeneral.Text = "tsGeneral";
			// 
			// tiGeneral
			// 
			tiGeneral.AttachedControl = PnlContent;
			tiGeneral.Name = "tiGeneral";
			tiGeneral.Text = "General";
			// 
			// PnlContent
			// 
			PnlContent.CanvasColor = System.Drawing.SystemColors.Control;
			PnlContent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
			PnlContent.Controls.Add(TbPort);
			PnlContent.Controls.Add(lblPort);
			PnlContent.Controls.Add(btnRestoreDefault);
			PnlContent.Controls.Add(btnTestConnection);
			PnlContent.Controls.Add(lblMachineConnectionString);
			PnlContent.Controls.Add(tbMachineConnectionString);
			PnlContent.Controls.Add(lblDataBase);
			PnlContent.Controls.Add(TbDatabase);
			PnlContent.Controls.Add(tbWorkstation);
			PnlContent.Controls.Add(lblWorkstation);
			PnlContent.DisabledBackColor = System.Drawing.Color.Empty;
			PnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
			PnlContent.Location = new System.Drawing.Point(20, 47);
			PnlContent.Name = "PnlContent";
			PnlContent.Size = new System.Drawing.Size(568, 164);
			PnlContent.Style.Alignment = System.Drawing.StringAlignment.Center;
			PnlContent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			PnlContent.Style.Border = DevComponents.DotNetBar.eBorderType.DoubleLine;
			PnlContent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			PnlContent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
			PnlContent.Style.GradientAngle = 90;
			PnlContent.TabIndex = 5;
			// 
			// TbPort
			// 
			TbPort.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "Port", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			// 
			// TbPort.Border
			// 
			TbPort.Border.Class = "TextBoxBorder";
			TbPort.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			TbPort.DisabledBackColor = System.Drawing.Color.White;
			TbPort.FocusHighlightColor = System.Drawing.SystemColors.Window;
			TbPort.FocusHighlightEnabled = true;
			TbPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
			TbPort.Location = new System.Drawing.Point(140, 90);
			TbPort.Name = "TbPort";
			TbPort.PreventEnterBeep = true;
			TbPort.Size = new System.Drawing.Size(104, 20);
			TbPort.TabIndex = 9;
			// 
			// lblPort
			// 
			// 
			// lblPort.BackgroundStyle
			// 
			lblPort.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblPort.Location = new System.Drawing.Point(18, 87);
			lblPort.Name = "lblPort";
			lblPort.Size = new System.Drawing.Size(88, 23);
			lblPort.TabIndex = 8;
			lblPort.Text = "Port";
			// 
			// btnRestoreDefault
			// 
			btnRestoreDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			btnRestoreDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			btnRestoreDefault.Location = new System.Drawing.Point(435, 55);
			btnRestoreDefault.Name = "btnRestoreDefault";
			btnRestoreDefault.Size = new System.Drawing.Size(124, 20);
			btnRestoreDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
			btnRestoreDefault.TabIndex = 7;
			btnRestoreDefault.Text = "Restore defaults";
			// 
			// btnTestConnection
			// 
			btnTestConnection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			btnTestConnection.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			btnTestConnection.Location = new System.Drawing.Point(511, 126);
			btnTestConnection.Name = "BtnTestMachineCommunication";
			btnTestConnection.Size = new System.Drawing.Size(48, 20);
			btnTestConnection.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
			btnTestConnection.TabIndex = 6;
			btnTestConnection.Text = "Test";
			// 
			// lblMachineConnectionString
			// 
			// 
			// lblMachineConnectionString.BackgroundStyle
			// 
			lblMachineConnectionString.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblMachineConnectionString.Location = new System.Drawing.Point(18, 123);
			lblMachineConnectionString.Name = "lblMachineConnectionString";
			lblMachineConnectionString.Size = new System.Drawing.Size(88, 23);
			lblMachineConnectionString.TabIndex = 5;
			lblMachineConnectionString.Text = "Machine connection string";
			// 
			// tbMachineConnectionString
			// 
			// 
			// tbMachineConnectionString.Border
			// 
			tbMachineConnectionString.Border.Class = "TextBoxBorder";
			tbMachineConnectionString.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbMachineConnectionString.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "MachineConnectionString", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			tbMachineConnectionString.DisabledBackColor = System.Drawing.Color.White;
			tbMachineConnectionString.FocusHighlightColor = System.Drawing.SystemColors.Window;
			tbMachineConnectionString.FocusHighlightEnabled = true;
			tbMachineConnectionString.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
			tbMachineConnectionString.Location = new System.Drawing.Point(140, 126);
			tbMachineConnectionString.Name = "tbMachineConnectionString";
			tbMachineConnectionString.PreventEnterBeep = true;
			tbMachineConnectionString.Size = new System.Drawing.Size(365, 20);
			tbMachineConnectionString.TabIndex = 4;
			// 
			// FormImportOptions
			// 
			ClientSize = new System.Drawing.Size(608, 273);
			HelpId = 149;
			Name = "FormImportOptions";
			ShowInTaskbar = false;
			Controls.SetChildIndex(stateBar, 0);
			Controls.SetChildIndex(pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
			pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)bsOptions).EndInit();
			PnlContent.ResumeLayout(false);
			ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;
		internal BindingSource bsOptions;
		private ElnoRa.SPTextBox TbPort;
		private LabelX lblPort;
		private ElnoRa.SPTextBox tbWorkstation;
		private LabelX lblWorkstation;
		private ElnoRa.SPTextBox TbDatabase;
		private LabelX lblDataBase;
		private PanelEx PnlContent;
		internal TabStrip tsGeneral;
		internal TabItem tiGeneral;
		private LabelX lblMachineConnectionString;
		internal ButtonX btnTestConnection;
		internal ButtonX btnRestoreDefault;
		internal ElnoRa.SPTextBox tbMachineConnectionString;
		#endregion IDE Generated Code
	}
}
