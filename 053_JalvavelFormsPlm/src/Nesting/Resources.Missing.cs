// Resources (the Nesting folder's text table): the title of the base nesting manager's offcut delete confirmation
// (FormNestingManager_Abstract_1.CheckOffcutToDelete), which the generated class does not hold; written from that caller.
// Its entry did not come with the commit: it is read by its name from the table, as the generated members are.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal partial class Resources
    {
        internal static string confirmDeleteOffcutPlateGestionTitle => ResourceManager.GetString("confirmDeleteOffcutPlateGestionTitle", resourceCulture);
        // The bar nesting manager's empty-choice text; read by name as above.
        internal static string NONE => ResourceManager.GetString("NONE", resourceCulture);
    }
}
