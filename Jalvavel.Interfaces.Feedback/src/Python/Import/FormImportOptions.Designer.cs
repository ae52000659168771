using DevComponents.DotNetBar.Controls;
using ElnoRa;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Feedback.Python.Import
{
    public class FormImportOptions : FormBaseImportOptions
    {
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.BindingSource bsOptions;
		private SPTextBox tbWorkstation;
		private DevComponents.DotNetBar.LabelX lblWorkstation;
        private SPTextBox tbDatabase;
        private DevComponents.DotNetBar.LabelX lblDataBase;
        private DevComponents.DotNetBar.LabelX labelX1;
        private ElnoRa.PathTextBox tbTargetPath;
        public FormImportOptions()
		{
			InitializeComponent();			
		}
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
			bsOptions = new System.Windows.Forms.BindingSource(components);
			lblDataBase = new DevComponents.DotNetBar.LabelX();
			tbDatabase = new SPTextBox();
			lblWorkstation = new DevComponents.DotNetBar.LabelX();
			tbWorkstation = new SPTextBox();
			tbTargetPath = new PathTextBox();
			labelX1 = new DevComponents.DotNetBar.LabelX();
			((System.ComponentModel.ISupportInitialize) (stateBar)).BeginInit();
			pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (bsOptions)).BeginInit();
			SuspendLayout();
			stateBar.Location = new System.Drawing.Point(0, 135);
			stateBar.Size = new System.Drawing.Size(484, 42);
			pnlPrincipal.Controls.Add(labelX1);
			pnlPrincipal.Controls.Add(tbTargetPath);
			pnlPrincipal.Controls.Add(tbWorkstation);
			pnlPrincipal.Controls.Add(lblWorkstation);
			pnlPrincipal.Controls.Add(tbDatabase);
			pnlPrincipal.Controls.Add(lblDataBase);
			pnlPrincipal.Size = new System.Drawing.Size(484, 135);
			pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlPrincipal.Style.GradientAngle = 90;
			bsOptions.DataSource = typeof(ImportOptions);
			lblDataBase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblDataBase.Location = new System.Drawing.Point(19, 19);
			lblDataBase.Name = "lblDataBase";
			lblDataBase.Size = new System.Drawing.Size(88, 23);
			lblDataBase.TabIndex = 0;
			lblDataBase.Text = "Base de dados:";
			tbDatabase.Border.Class = "TextBoxBorder";
			tbDatabase.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbDatabase.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "Database", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			tbDatabase.DisabledBackColor = System.Drawing.Color.White;
			tbDatabase.FocusHighlightColor = System.Drawing.SystemColors.Window;
			tbDatabase.FocusHighlightEnabled = true;
			tbDatabase.Location = new System.Drawing.Point(141, 22);
			tbDatabase.Name = "tbDatabase";
			tbDatabase.PreventEnterBeep = true;
			tbDatabase.Size = new System.Drawing.Size(190, 20);
			tbDatabase.TabIndex = 1;
			lblWorkstation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblWorkstation.Location = new System.Drawing.Point(19, 55);
			lblWorkstation.Name = "lblWorkstation";
			lblWorkstation.Size = new System.Drawing.Size(88, 23);
			lblWorkstation.TabIndex = 2;
			lblWorkstation.Text = "Posição da máquina:";
			tbWorkstation.Border.Class = "TextBoxBorder";
			tbWorkstation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbWorkstation.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "WorkstationCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			tbWorkstation.DisabledBackColor = System.Drawing.Color.White;
			tbWorkstation.FocusHighlightColor = System.Drawing.SystemColors.Window;
			tbWorkstation.FocusHighlightEnabled = true;
			tbWorkstation.Location = new System.Drawing.Point(141, 58);
			tbWorkstation.Name = "tbWorkstation";
			tbWorkstation.PreventEnterBeep = true;
			tbWorkstation.Size = new System.Drawing.Size(190, 20);
			tbWorkstation.TabIndex = 3;
			tbTargetPath.BackgroundStyle.Class = "TextBoxBorder";
			tbTargetPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbTargetPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "ScanFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			tbTargetPath.ForeColor = System.Drawing.SystemColors.ControlText;
			tbTargetPath.Location = new System.Drawing.Point(141, 94);
			tbTargetPath.MandatoryField = false;
			tbTargetPath.Name = "tbTargetPath";
			tbTargetPath.ShowNewFolderButton = false;
			tbTargetPath.Size = new System.Drawing.Size(315, 19);
			tbTargetPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			tbTargetPath.TabIndex = 4;
			tbTargetPath.Text = "";
			labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			labelX1.Location = new System.Drawing.Point(19, 91);
			labelX1.Name = "labelX1";
			labelX1.Size = new System.Drawing.Size(88, 23);
			labelX1.TabIndex = 5;
			labelX1.Text = "Pasta destino:";
			ClientSize = new System.Drawing.Size(484, 177);
			HelpId = 149;
			Name = "FormImportOptions";
			ShowInTaskbar = false;
			Controls.SetChildIndex(stateBar, 0);
			Controls.SetChildIndex(pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize) (stateBar)).EndInit();
			pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (bsOptions)).EndInit();
			ResumeLayout(false);
		}
    }
}
