namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    /// <summary>
    /// The screen FormDataImportCorrespoManager drives to complete the correspondences of the articles to create (no piece
    /// of it is in the part; written from its manager): the correspondence grid over its binding source and OK/Cancel,
    /// as the part's FormCorrespo holds them.
    /// </summary>
    public class FormDataImportCorrespo : Jalvavel.Forms.FormBase
    {
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        internal ElnoRa.SP_DataGridView dgvCorrespo;
        internal System.Windows.Forms.BindingSource bsCorrespo;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;

        public FormDataImportCorrespo()
        {
            this.bsCorrespo = new System.Windows.Forms.BindingSource(this.components);
            this.btnOk = new DevComponents.DotNetBar.ButtonItem { Name = "btnOk", Text = "OK" };
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem { Name = "btnCancel", Text = "Annuler" };
            var ribbon = new DevComponents.DotNetBar.Bar { Dock = System.Windows.Forms.DockStyle.Top };
            ribbon.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnOk, this.btnCancel });
            this.dgvCorrespo = new ElnoRa.SP_DataGridView { Name = "dgvCorrespo", Dock = System.Windows.Forms.DockStyle.Fill, DataSource = this.bsCorrespo };
            this.Controls.Add(this.dgvCorrespo);
            this.Controls.Add(ribbon);
            this.Name = "FormDataImportCorrespo";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
