// Resources (the Nesting folder's text table): the title of the base nesting manager's offcut delete confirmation
// (FormNestingManager_Abstract_1.CheckOffcutToDelete), which the generated class does not hold; written from that caller.
// Its entry did not come with the commit: its name in words (chosen), with the placeholders its caller formats.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal partial class Resources
    {
        // {0} the translated offcut word, {1} the offcut's name
        internal static string confirmDeleteOffcutPlateGestionTitle => "Delete the {0} {1}?";
        // the bar nesting manager's empty-choice text
        internal static string NONE => "None";
    }
}
