namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    /// <summary>
    /// The product search screen FormFindProduitManager drives (no piece of it is in the part; written from its manager):
    /// the product grid, six filter boxes (type code, codes 1 to 3, grade, treatment) and OK/Cancel, laid out as the
    /// part's FormCorrespo is (a FormBase with a grid and two buttons).
    /// </summary>
    public class FormFindProduit : Jalvavel.Forms.FormBase
    {
        internal ElnoRa.SP_DataGridView dgvFind;
        internal System.Windows.Forms.TextBox tbCodeType;
        internal System.Windows.Forms.TextBox tbCode1;
        internal System.Windows.Forms.TextBox tbCode2;
        internal System.Windows.Forms.TextBox tbCode3;
        internal System.Windows.Forms.TextBox tbNuance;
        internal System.Windows.Forms.TextBox tbTraitement;
        internal DevComponents.DotNetBar.ButtonX btnOk;
        internal DevComponents.DotNetBar.ButtonX btnCancel;

        public FormFindProduit()
        {
            var filters = new System.Windows.Forms.FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Top, Height = 28 };
            var buttons = new System.Windows.Forms.FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Bottom, Height = 32, FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft };
            this.tbCodeType = new System.Windows.Forms.TextBox { Name = "tbCodeType" };
            this.tbCode1 = new System.Windows.Forms.TextBox { Name = "tbCode1" };
            this.tbCode2 = new System.Windows.Forms.TextBox { Name = "tbCode2" };
            this.tbCode3 = new System.Windows.Forms.TextBox { Name = "tbCode3" };
            this.tbNuance = new System.Windows.Forms.TextBox { Name = "tbNuance" };
            this.tbTraitement = new System.Windows.Forms.TextBox { Name = "tbTraitement" };
            filters.Controls.AddRange(new System.Windows.Forms.Control[] { tbCodeType, tbCode1, tbCode2, tbCode3, tbNuance, tbTraitement });
            this.btnOk = new DevComponents.DotNetBar.ButtonX { Name = "btnOk", Text = "OK" };
            this.btnCancel = new DevComponents.DotNetBar.ButtonX { Name = "btnCancel", Text = "Annuler" };
            buttons.Controls.Add(this.btnCancel);
            buttons.Controls.Add(this.btnOk);
            this.dgvFind = new ElnoRa.SP_DataGridView { Name = "dgvFind", Dock = System.Windows.Forms.DockStyle.Fill };
            this.Controls.Add(this.dgvFind);
            this.Controls.Add(filters);
            this.Controls.Add(buttons);
            this.Name = "FormFindProduit";
        }
    }
}
