// Stand-in for DevComponents.DotNetBar.SuperGrid.KeyboardEditMode of the DevComponents DotNetBar control library
// (not served by any registry): the key action that starts a cell's edit.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum KeyboardEditMode
    {
        EditProgrammatically
    }
}
