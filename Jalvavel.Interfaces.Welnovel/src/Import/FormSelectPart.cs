/*
 * Reuses the inherited FormProfileStrict grid form, changing only its layout. InitializeComponent
 * resizes the inherited dgvProfilStrict grid to 860 by 278 inside an 860 by 322 client area,
 * leaving a 44-pixel band below it, and turns on double buffering.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Import;
using Jalvavel.Forms.Plm;

namespace Jalvavel.Interfaces.Welnovel.Import
{
    public class FormSelectPart : FormProfileStrict
    {
        private System.ComponentModel.IContainer components;

        public FormSelectPart()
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
            ((System.ComponentModel.ISupportInitialize)(this.dgvProfilStrict)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvProfilStrict
            // 
            this.dgvProfilStrict.Size = new System.Drawing.Size(860, 278);
            // 
            // FormSelectPart
            // 
            this.ClientSize = new System.Drawing.Size(860, 322);
            this.DoubleBuffered = true;
            this.Name = "FormSelectPart";            
            ((System.ComponentModel.ISupportInitialize)(this.dgvProfilStrict)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
