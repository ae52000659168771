namespace Jalvavel.Interfaces.Velrevia.Base
{
    public class FormExportBaseOptions : FormBaseOptions
    {
        private System.ComponentModel.IContainer components = null;

        public FormExportBaseOptions()
        {
            InitializeComponent();
            Icon = Jalvavel.Forms.Data.Link.LinkResources.link_export;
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
            // 
            // FormExportBaseOptions
            // 
            this.Name = "FormExportBaseOptions";
        }
    }
}
