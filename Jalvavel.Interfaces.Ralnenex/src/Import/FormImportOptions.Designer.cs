using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Ralnenex.Import.FileBLM;

namespace Jalvavel.Interfaces.Ralnenex.Import
{
    public partial class FormImportOptions : FormBaseImportOptions
    {
        private System.ComponentModel.IContainer components;
        internal BindingSource bsOptions;
        internal UnitPicker upImportUnit;
        internal CheckBoxX chBLM;
        internal NotchTransformOptionsControl notchTransformOptionsControl;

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

        //Remarque : la procédure suivante est requise par le Concepteur Windows Form
        //Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        //Ne la modifiez pas en utilisant l'éditeur de code.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.notchTransformOptionsControl = new ElnoRa.Data.NotchTransformOptionsControl();
            this.upImportUnit = new ElnoRa.UnitPicker();
            this.chBLM = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // upImportUnit
            // 
            this.upImportUnit.Location = new System.Drawing.Point(93, 10);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "unitPickerImport";
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.None;
            this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Metric;
            this.upImportUnit.SP_UniteObject = 0;
            this.upImportUnit.TabIndex = 1;
            this.upImportUnit.DataBindings.Add(new Binding("SP_Unite", bsOptions, "Unit", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // chBLM
            // 
            this.chBLM.BackgroundStyle.CornerType = eCornerType.Square;
            this.chBLM.Location = new System.Drawing.Point(17, 10);
            this.chBLM.Name = "chBLM";
            this.chBLM.Size = new System.Drawing.Size(70, 23);
            this.chBLM.Style = eDotNetBarStyle.Office2007;
            this.chBLM.TabIndex = 0;
            this.chBLM.Text = "BLM";
            this.chBLM.DataBindings.Add(new Binding("Checked", bsOptions, "IsBlm", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // notchTransformOptionsControl
            // 
            this.notchTransformOptionsControl.Size = new System.Drawing.Size(326, 221);
            this.notchTransformOptionsControl.TabIndex = 2;
            this.notchTransformOptionsControl.DataBindings.Add(new Binding("Value", bsOptions, "NotchTransformOptions", true, DataSourceUpdateMode.OnPropertyChanged));
            this.notchTransformOptionsControl.Location = new System.Drawing.Point(17, 36);
            this.notchTransformOptionsControl.Name = "NotchTransformOptionsControl";
			// 
			// FormImportOptions
			// 
			this.bsOptions.DataSource = typeof(ImportOptions);
			this.ClientSize = new System.Drawing.Size(359, 314);
			this.Name = "FormImportOptions";
			this.pnlPrincipal.Size = new System.Drawing.Size(359, 272);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top)
						| DevComponents.DotNetBar.eBorderSide.Right)));
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
			this.pnlPrincipal.Controls.Add(this.chBLM);
			this.pnlPrincipal.Controls.Add(this.upImportUnit);
			this.pnlPrincipal.Controls.Add(this.notchTransformOptionsControl);
			this.stateBar.Location = new System.Drawing.Point(0, 272);
			this.ShowInTaskbar = false;
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
			this.ResumeLayout(false);
        }
    }
}
