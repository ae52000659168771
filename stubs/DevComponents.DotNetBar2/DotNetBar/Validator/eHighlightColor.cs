// Stand-in for DevComponents.DotNetBar.Validator.eHighlightColor of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar.Validator
{
    public enum eHighlightColor
    {
        None,
        Red,
        Blue,
        Green,
        Orange,
        Custom,
        Yellow
    }
}
