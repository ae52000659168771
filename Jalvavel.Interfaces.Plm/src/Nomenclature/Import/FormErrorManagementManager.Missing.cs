using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Nomenclature.Import
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;

    /// <summary>
    /// The BOM imports' error review screen, which did not come with the commit; written from Import.ManageErrors: it lists,
    /// for each part that CheckErrors reported, the part, its messages and whether it is to be removed, and the user
    /// confirms (OK: the import removes the marked parts and profiles) or cancels.
    /// </summary>
    public class FormErrorManagement : FormBaseOptions
    {
        internal DataGridView dgvErrors;

        public FormErrorManagement()
        {
            Text = "Gestion des erreurs";
            dgvErrors = new DataGridView();
            dgvErrors.Dock = DockStyle.Fill;
            dgvErrors.ReadOnly = true;
            dgvErrors.AllowUserToAddRows = false;
            dgvErrors.AllowUserToDeleteRows = false;
            dgvErrors.RowHeadersVisible = false;
            dgvErrors.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvErrors.Columns.Add("colPart", "Pièce");
            dgvErrors.Columns.Add("colMessage", "Message");
            dgvErrors.Columns.Add(new DataGridViewCheckBoxColumn { Name = "colRemove", HeaderText = "Supprimée" });
            pnlPrincipal.Controls.Add(dgvErrors);
        }
    }

    /// <summary>
    /// Opens FormErrorManagement over the errors that Import.CheckErrors found (part id to message and removal flag).
    /// </summary>
    public class FormErrorManagementManager : FormBaseOptionsManager<FormErrorManagement>
    {
        public FormErrorManagementManager()
            : base(false)
        {
        }

        public void SetCam3D(Cam3D cam3D, Dictionary<int, Tuple<string, bool>> errors)
        {
            Form.dgvErrors.Rows.Clear();
            if (errors == null)
                return;

            foreach (KeyValuePair<int, Tuple<string, bool>> error in errors)
            {
                string partName = error.Key.ToString();
                if (cam3D != null)
                {
                    for (int i = 0; i < cam3D.ProjectStructure.Parts.Count; i++)
                    {
                        if (cam3D.ProjectStructure.Parts[i].Id == error.Key)
                        {
                            partName = cam3D.ProjectStructure.Parts[i].Name;
                            break;
                        }
                    }
                }

                Form.dgvErrors.Rows.Add(partName, error.Value.Item1, error.Value.Item2);
            }
        }
    }
}
