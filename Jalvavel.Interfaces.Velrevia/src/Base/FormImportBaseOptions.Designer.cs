namespace Jalvavel.Interfaces.Velrevia.Base
{
    public class FormImportBaseOptions : FormBaseOptions
    {
        private System.ComponentModel.IContainer components = null;

        public FormImportBaseOptions()
        {
            InitializeComponent();
            Icon = Jalvavel.Forms.Data.Link.LinkResources.link_import;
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
            // FormImportBaseOptions
            // 
            this.Name = "FormImportBaseOptions";
        }
    }
}
