/*
 * Yes is 1 and No is 2, so 0 names neither.
 */
namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    public enum FillMacroTableResult
    {
        Yes = 0x0001,
        No = 0x0002
    }
}
