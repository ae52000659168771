/*
 * Run context of a part action; Default is 0.
 */
namespace Jalvavel.Processes.Plm.PartAction
{
    public enum ExecutionContext
    {
        Default,
        AutoProcessing
    }
}
