// Stand-in for DevComponents.DotNetBar.eDesktopAlertColor of the DevComponents DotNetBar control library (not
// served by any registry): the colour of a desktop alert. ValvoNia.Base's MessageColor is cast straight into it,
// so the members keep MessageColor's order.
namespace DevComponents.DotNetBar
{
    public enum eDesktopAlertColor
    {
        Default,
        DarkRed,
        Black,
        Gray,
        BlueGray,
        Blue,
        Orange,
        Gold,
        DarkBlue,
        Green,
        Red
    }
}
