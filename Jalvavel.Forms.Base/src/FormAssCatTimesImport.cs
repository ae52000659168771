/*
 * Defines an import dialog and the manager that drives it. The dialog only resizes and styles
 * panels from its base, while the manager keeps the chosen file path between runs. It reads the
 * path from configuration under a key built from the manager's class name, falling back to the
 * temp directory, and writes it back under the same key when OK is clicked.
 */
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
    //*****************************FormAssCatTimesImport***************
    [DesignTimeVisible(false)]
    public class FormAssCatTimesImport : FormBaseImport
    {
        private System.ComponentModel.IContainer components;

        public FormAssCatTimesImport() => InitializeComponent();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAssCatTimesImport));
            ((System.ComponentModel.ISupportInitialize)(this.barStatus)).BeginInit();
            this.pnlSecond.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileSelector
            // 
            this.fileSelector.Size = new System.Drawing.Size(678, 364);
            // 
            // barStatus
            // 
            this.barStatus.Location = new System.Drawing.Point(0, 364);
            this.barStatus.Size = new System.Drawing.Size(678, 44);
            // 
            // pnlSecond
            // 
            this.pnlSecond.Size = new System.Drawing.Size(678, 364);
            this.pnlSecond.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSecond.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlSecond.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlSecond.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlSecond.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlSecond.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSecond.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSecond.Style.GradientAngle = 90;
            // 
            // FormAssCatTimesImport
            // 
            this.ClientSize = new System.Drawing.Size(678, 408);
            this.DoubleBuffered = true;
            this.Name = "FormAssCatTimesImport";
            this.Text = "Times attribution matériel";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.barStatus)).EndInit();
            this.pnlSecond.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    public class FormAssCatTimesImportManager : FormBaseImportManager<FormAssCatTimesImport>
    {
        /// <summary>
        /// The parameterless constructor passes that saved path to the other constructor as its
        /// default, so the selector reopens where the last import pointed.
        /// </summary>
        public FormAssCatTimesImportManager() : this(SpConfiguration.GetAttribute($"{nameof(FormAssCatTimesImportManager)}_FilePath", Variables.TempDirectory, true)) { }
        public FormAssCatTimesImportManager(string defaultPath) : base(defaultPath, null)
        {
            Form.Controls.SetChildIndex(Form.pnlPrincipal, 0);
            Filter = "Times attribution matériel";
        }

        protected override void BtnOkClick(object sender, EventArgs e)
        {
            SpConfiguration.SetAttribute($"{nameof(FormAssCatTimesImportManager)}_FilePath", Form.fileSelector.Path, true);
            base.BtnOkClick(sender, e);
        }
    }
}
