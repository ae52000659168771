using System.Windows.Forms;

namespace Jalvavel.Interfaces.Lanrinix.StockExport
{
    partial class FormExportOptions
    {
        private System.ComponentModel.IContainer components = null;
        public FormExportOptions()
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
            this.components = new System.ComponentModel.Container();
        }

    }
}
