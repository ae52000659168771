/*
 * Direction of a welding symbol; Unknown is 0, the default.
 */
namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public enum WeldingSymbolOrientation
    {
        Unknown,
        HorizontalLeft,
        HorizontalRight,
        VerticalBottom,
        VerticalTop
    }
}
