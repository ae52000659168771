// Stand-in for DevComponents.DotNetBar.ElementStyleClassKeys of the DevComponents DotNetBar control library
// (not served by any registry): the names of the predefined style classes an element style can take.
namespace DevComponents.DotNetBar
{
    public static class ElementStyleClassKeys
    {
        public const string TextBoxBorderKey = "TextBoxBorder";
    }
}
