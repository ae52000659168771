/*
 * A Windows Forms import-options dialog built on FormBaseImportOptions. It adds a unit picker, a
 * notch-transform options control and a settings button, and binds their Unit and
 * SimplifyTolerance to the bsOptions binding source.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.CalroRex.Import
{
    public class FormImportOptions : FormBaseImportOptions
    {
        private System.ComponentModel.IContainer components;
        internal BindingSource bsOptions;
        internal UnitPicker upImportUnit;
        internal ButtonX btnStepOptions;
        private ElnoRa.Data.NotchTransformOptionsControl notchTransformOptionsControl1;

        public FormImportOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            //
            //stateBar
            //
            this.stateBar.Location = new System.Drawing.Point(0, 308);
            //
            //upImportUnit
            //
            this.upImportUnit = new ElnoRa.UnitPicker();
            this.upImportUnit.Location = new System.Drawing.Point(18, 12);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.upImportUnit.SP_UniteObject = 0;
            this.upImportUnit.TabIndex = 0;
            //
            //FormBaseImportOptions
            //
            this.pnlPrincipal.Controls.Add(this.upImportUnit);
            this.ClientSize = new System.Drawing.Size(378, 350);
            this.Name = "FormBaseImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            //
            //stateBar
            //
            this.stateBar.Size = new System.Drawing.Size(378, 42);
            //
            //btnStepOptions
            //
            this.btnStepOptions = new DevComponents.DotNetBar.ButtonX();
            this.btnStepOptions.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStepOptions.Location = new System.Drawing.Point(12, 265);
            this.btnStepOptions.Name = "btnStepOptions";
            this.btnStepOptions.Size = new System.Drawing.Size(94, 35);
            this.btnStepOptions.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnStepOptions.TabIndex = 2;
            this.btnStepOptions.Text = "&Paramètres";
            //
            //notchTransformOptionsControl1
            //
            this.notchTransformOptionsControl1 = new ElnoRa.Data.NotchTransformOptionsControl();
            this.notchTransformOptionsControl1.Location = new System.Drawing.Point(12, 38);
            this.notchTransformOptionsControl1.Name = "notchTransformOptionsControl1";
            this.notchTransformOptionsControl1.Size = new System.Drawing.Size(326, 221);
            this.notchTransformOptionsControl1.TabIndex = 3;
            //
            //FormImportOptions
            //
            this.pnlPrincipal.Controls.Add(this.notchTransformOptionsControl1);
            this.pnlPrincipal.Controls.Add(this.btnStepOptions);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.pnlPrincipal.Size = new System.Drawing.Size(378, 308);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            //
            //BindingSource
            //
            this.bsOptions.DataSource = typeof(ImportOptions);
            //
            //btnStepOptions
            //
            this.btnStepOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            //
            //notchTransformOptionsControl1
            //
            this.notchTransformOptionsControl1.DataBindings.Add(new System.Windows.Forms.Binding("Unit", this.bsOptions, "Unit", true, DataSourceUpdateMode.OnPropertyChanged));
            this.notchTransformOptionsControl1.DataBindings.Add(new System.Windows.Forms.Binding("SimplifyTolerance", this.bsOptions, "SimplifyTolerance", true, DataSourceUpdateMode.OnPropertyChanged));
            //
            //upImportUnit
            //
            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("Unit", this.bsOptions, "Unit", true, DataSourceUpdateMode.OnPropertyChanged));
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
