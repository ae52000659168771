// Stand-in for DevComponents.DotNetBar.Metro.eMetroTileColor of the DevComponents DotNetBar control library
// (not served by any registry): the predefined colours of a metro tile.
namespace DevComponents.DotNetBar.Metro
{
    public enum eMetroTileColor
    {
        Default,
        Blue,
        Yellow,
        Green,
        Teal,
        Orange,
        Magenta,
        RedOrange,
        DarkOlive,
        Maroon,
        Plum,
        Olive,
        Blueish,
        DarkBlue,
        DarkGreen,
        Gray,
        PlumWashed,
        Coffee,
        Azure,
        Purple,
        DarkPurple
    }
}
