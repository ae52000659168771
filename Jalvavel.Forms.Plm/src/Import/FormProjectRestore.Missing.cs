// FormProjectRestore: the project restore dialog's form, which FormProjectRestoreManager shows; in no part, written from its
// manager's caller (the Import folder's Import_Restitution_Affaire: Load, ShowDialog, OK), which names only the manager.
namespace Jalvavel.Forms.Plm.Import
{
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public class FormProjectRestore : global::Jalvavel.Forms.FormBaseDialog
    {
    }
}
