using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Import
{
    /// <summary>
    /// The dialog in which each imported profile property keeps its source, metric or imperial
    /// form (FormSelectProfileUnitManager fills and drives it). Written from its manager: a
    /// FormBaseDialog with the property grid bound to bsSelectProfileUnitList, the three buttons
    /// that set every row's state, and OK/Cancel.
    /// </summary>
    public class FormSelectProfileUnit : FormBaseDialog
    {
        internal BindingSource bsSelectProfileUnitList;
        internal DataGridView dgvData;
        internal DevComponents.DotNetBar.ButtonItem btnOriginalProfileName;
        internal DevComponents.DotNetBar.ButtonItem btnMetricProfileName;
        internal DevComponents.DotNetBar.ButtonItem btnImperialProfileName;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;

        public FormSelectProfileUnit()
        {
            bsSelectProfileUnitList = new BindingSource();
            dgvData = new DataGridView();
            btnOriginalProfileName = NewButton("btnOriginalProfileName", "Source", DevComponents.DotNetBar.eItemAlignment.Near);
            btnMetricProfileName = NewButton("btnMetricProfileName", "Métrique", DevComponents.DotNetBar.eItemAlignment.Near);
            btnImperialProfileName = NewButton("btnImperialProfileName", "Impérial", DevComponents.DotNetBar.eItemAlignment.Near);
            btnOk = NewButton("btnOk", "&Valider", DevComponents.DotNetBar.eItemAlignment.Far);
            btnCancel = NewButton("btnCancel", "&Annuler", DevComponents.DotNetBar.eItemAlignment.Far);
            SuspendLayout();
            stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOriginalProfileName, btnMetricProfileName, btnImperialProfileName, btnOk, btnCancel });
            dgvData.AutoGenerateColumns = false;
            dgvData.AllowUserToAddRows = false;
            dgvData.AllowUserToDeleteRows = false;
            dgvData.DataSource = bsSelectProfileUnitList;
            dgvData.Dock = DockStyle.Fill;
            dgvData.Name = "dgvData";
            pnlPrincipal.Controls.Add(dgvData);
            ClientSize = new System.Drawing.Size(640, 400);
            KeyPreview = true;
            Name = "FormSelectProfileUnit";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Unité des profils";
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
