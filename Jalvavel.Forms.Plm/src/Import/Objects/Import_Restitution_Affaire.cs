/*
 * Opens the project restore dialog from the constructor and hands the selected archive files to
 * Import.ImportRestitution. This happens only when the dialog closes with OK and at least one file
 * is selected; a null or empty selection ends without starting an import.
 */
using ElnoRa;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Import.Objects
{
    public class Import_Restitution_Affaire
    {
        public Import_Restitution_Affaire()
        {
            // Initialisation de la liste des affaires
            using (FormProjectRestoreManager formProjectRestore = new FormProjectRestoreManager())
            {
                formProjectRestore.Load();

                if (formProjectRestore.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (formProjectRestore.SelectedFiles != null &&  formProjectRestore.SelectedFiles.Length != 0)
                    {
                        Import import = new Import();
                        import.ImportRestitution(formProjectRestore.SelectedFiles);
                    }
                }
            }
        }
    }
}
