// Stand-in for DevComponents.DotNetBar.eCheckBoxStyle of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.DotNetBar
{
    public enum eCheckBoxStyle
    {
        CheckBox,
        RadioButton
    }
}
