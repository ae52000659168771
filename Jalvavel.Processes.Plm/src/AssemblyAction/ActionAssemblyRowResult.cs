/*
 * Outcome of handling one assembly row, with implicit values 0, 1 and 2.
 */
namespace Jalvavel.Processes.Plm.AssemblyAction
{
    public enum ActionAssemblyRowResult
    {
        Ignored,
        NotUpdated,
        Processed
    }
}
