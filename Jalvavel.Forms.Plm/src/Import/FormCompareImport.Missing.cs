using Jalvavel.Forms.Base;

namespace Jalvavel.Forms.Plm.Import
{
    /// <summary>
    /// The import comparison dialog that FormCompareImportManager drives (the PLM project on the
    /// left, the imported one on the right). Written from its manager and its sibling
    /// FormComparePartImport: a FormBaseDialog holding the compare control, the update/add/remove
    /// buttons of the comparison bar and the OK/Cancel buttons of the state bar. (112's
    /// Jalvavel.Forms.Base.FormCompareImport is a standard screen of another kind.)
    /// </summary>
    public class FormCompareImport : FormBaseDialog
    {
        internal CompareGraphicsControl compareControl1;
        internal DevComponents.DotNetBar.ButtonItem btnBarUpdate;
        internal DevComponents.DotNetBar.ButtonItem btnBarAdd;
        internal DevComponents.DotNetBar.ButtonItem btnBarRemove;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;

        public FormCompareImport()
        {
            compareControl1 = new CompareGraphicsControl();
            btnBarUpdate = NewButton("btnBarUpdate", "&Mettre à jour", DevComponents.DotNetBar.eItemAlignment.Near);
            btnBarAdd = NewButton("btnBarAdd", "&Ajouter", DevComponents.DotNetBar.eItemAlignment.Near);
            btnBarRemove = NewButton("btnBarRemove", "&Supprimer", DevComponents.DotNetBar.eItemAlignment.Near);
            btnOk = NewButton("btnOk", "&Valider", DevComponents.DotNetBar.eItemAlignment.Far);
            btnCancel = NewButton("btnCancel", "&Annuler", DevComponents.DotNetBar.eItemAlignment.Far);
            SuspendLayout();
            stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOk, btnCancel });
            compareControl1.BarComparaison.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnBarUpdate, btnBarAdd, btnBarRemove });
            compareControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            compareControl1.Name = "compareControl1";
            compareControl1.StandardDiffButtonVisible = false;
            pnlPrincipal.Controls.Add(compareControl1);
            ClientSize = new System.Drawing.Size(1138, 552);
            Name = "FormCompareImport";
            Sizable = true;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Comparaison de l'import";
            ResumeLayout(false);
        }

        private static DevComponents.DotNetBar.ButtonItem NewButton(string name, string text, DevComponents.DotNetBar.eItemAlignment alignment)
        {
            DevComponents.DotNetBar.ButtonItem button = new DevComponents.DotNetBar.ButtonItem();
            button.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            button.ItemAlignment = alignment;
            button.Name = name;
            button.Text = text;
            return button;
        }
    }
}
