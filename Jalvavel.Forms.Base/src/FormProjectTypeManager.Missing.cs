// Missing piece of FormProjectTypeManager: the lock name that the administration screen of another version (FormAdmin, in no
// part) gives the project-type screen; nothing shows its text (chosen: the name itself).
namespace Jalvavel.Forms.Base
{
    internal static class FormAdmin
    {
        internal const string NameLockFormProjectType = "NameLockFormProjectType";
    }
}
