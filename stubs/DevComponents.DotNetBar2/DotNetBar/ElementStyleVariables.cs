// Stand-in for DevComponents.DotNetBar.ElementStyleVariables of the DevComponents DotNetBar control library (not served
// by any registry): names of style classes that a control's style Class can take.
namespace DevComponents.DotNetBar
{
    public static class ElementStyleVariables
    {
        public const string ColorScheme = "ColorScheme";
    }
}
