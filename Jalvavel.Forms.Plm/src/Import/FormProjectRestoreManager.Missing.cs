// FormProjectRestoreManager: the project restore dialog's manager over its form FormProjectRestore, which the Import folder's
// Import_Restitution_Affaire opens (Load, ShowDialog; on OK the chosen zip files SelectedFiles go to the project restitution);
// in no part, written from that caller. No piece shows its work (the list of projects to restore), so opening it throws.
using System;

namespace Jalvavel.Forms.Plm.Import
{
    public sealed class FormProjectRestoreManager : FormBaseDialogManager<FormProjectRestore>
    {
        public FormProjectRestoreManager()
        {
            throw new NotImplementedException("FormProjectRestoreManager: no piece shows the project restore dialog's work");
        }

        public string[] SelectedFiles => throw new NotImplementedException("FormProjectRestoreManager.SelectedFiles: no piece shows the restore dialog's choice");
    }
}
