/*
 * Corner of a welding symbol; Unknown is 0, the default.
 */
namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public enum WeldingSymbolArea
    {
        Unknown,
        BottomLeft,
        TopLeft,
        TopRight,
        BottomRight
    }
}
