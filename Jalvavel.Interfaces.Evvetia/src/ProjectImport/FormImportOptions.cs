/*
 * Defines the dialog that edits import options: a unit picker and two upper-case text boxes for
 * the drawing and assembly names, all placed on the base form's main panel. Each control is bound
 * through bsOptions to a property of ImportOptions, and the bound property is updated on every
 * change to the control's value.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Evvetia.ProjectImport
{
    public class FormImportOptions : FormBaseImportOptions
    {
        //Construction du formulaire
        public FormImportOptions() : base()
        {
            InitializeComponent();
        }

        //Dispose du formulaire
        protected override void Dispose(bool disposing)
        {
            //on ne peut pas accéder aux objets managés à partir du finalizer donc on test
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Déclaration
        internal System.Windows.Forms.BindingSource bsOptions;

        internal ElnoRa.UnitPicker upImportUnit;

        internal ElnoRa.SPTextBox tbDwgName;

        internal LabelX lblAssName;

        internal ElnoRa.SPTextBox tbAssName;

        internal LabelX lblDwgName;

        /// <summary>
        /// Visual Designer
        /// Il modifie le code
        /// </summary>
        private System.ComponentModel.IContainer components; //sert à conserver les composants invisibles créés en visuel
        /// <summary>
        /// bsOptions starts with the ImportOptions type as its data source, so the bindings can be
        /// built before any instance exists; the options manager later gives it the real instance.
        /// Both name boxes accept at most 31 characters.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            bsOptions = new System.Windows.Forms.BindingSource(components);
            upImportUnit = new ElnoRa.UnitPicker();
            tbDwgName = new ElnoRa.SPTextBox();
            lblAssName = new LabelX();
            tbAssName = new ElnoRa.SPTextBox();
            lblDwgName = new LabelX();
            ((System.ComponentModel.ISupportInitialize)this.stateBar).BeginInit();
            base.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.bsOptions).BeginInit();
            this.SuspendLayout();
            //
            // stateBar
            //
            this.stateBar.Location = new System.Drawing.Point(0, 167);
            this.stateBar.Size = new System.Drawing.Size(425, 42);
            //
            // pnlPrincipal
            //
            base.pnlPrincipal.Controls.Add(this.upImportUnit);
            base.pnlPrincipal.Controls.Add(this.tbDwgName);
            base.pnlPrincipal.Controls.Add(this.lblAssName);
            base.pnlPrincipal.Controls.Add(this.tbAssName);
            base.pnlPrincipal.Controls.Add(this.lblDwgName);
            base.pnlPrincipal.Padding = new System.Windows.Forms.Padding(10);
            base.pnlPrincipal.Size = new System.Drawing.Size(425, 167);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            //
            // bsOptions
            //
            this.bsOptions.DataSource = typeof(ImportOptions);
            //
            // upImportUnit
            //
            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_Unite", this.bsOptions, "Unit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new System.Drawing.Point(156, 25);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = MeasurementType.Computer;
            this.upImportUnit.SP_Unite = Unite.Centimeter;
            this.upImportUnit.SP_UniteObject = 1;
            this.upImportUnit.TabIndex = 5;
            //
            // tbDwgName
            //
            this.tbDwgName.Border.Class = "TextBoxBorder";
            this.tbDwgName.Border.CornerType = eCornerType.Square;
            this.tbDwgName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbDwgName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "DrawingName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDwgName.Location = new System.Drawing.Point(156, 67);
            this.tbDwgName.MaxLength = 31;
            this.tbDwgName.Name = "tbDwgName";
            this.tbDwgName.Size = new System.Drawing.Size(220, 20);
            this.tbDwgName.TabIndex = 7;
            //
            // lblAssName
            //
            this.lblAssName.AutoSize = true;
            this.lblAssName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblAssName.Location = new System.Drawing.Point(21, 96);
            this.lblAssName.Name = "lblAssName";
            this.lblAssName.Size = new System.Drawing.Size(63, 15);
            this.lblAssName.TabIndex = 8;
            this.lblAssName.Text = "Assembly name";
            //
            // tbAssName
            //
            this.tbAssName.Border.Class = "TextBoxBorder";
            this.tbAssName.Border.CornerType = eCornerType.Square;
            this.tbAssName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbAssName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "AssemblyName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbAssName.Location = new System.Drawing.Point(156, 93);
            this.tbAssName.MaxLength = 31;
            this.tbAssName.Name = "tbAssName";
            this.tbAssName.Size = new System.Drawing.Size(220, 20);
            this.tbAssName.TabIndex = 9;
            //
            // lblDwgName
            //
            this.lblDwgName.AutoSize = true;
            this.lblDwgName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblDwgName.Location = new System.Drawing.Point(21, 70);
            this.lblDwgName.Name = "lblDwgName";
            this.lblDwgName.Size = new System.Drawing.Size(25, 15);
            this.lblDwgName.TabIndex = 6;
            this.lblDwgName.Text = "Plans";
            //
            // Form
            //
            this.ClientSize = new System.Drawing.Size(425, 209);
            this.Name = "FormImportOptions";
            base.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(base.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)this.stateBar).EndInit();
            base.pnlPrincipal.ResumeLayout(false);
            base.pnlPrincipal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.bsOptions).EndInit();
            this.ResumeLayout(false);
        }
    }
}
