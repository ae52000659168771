/*
 * Counts an automatic action reports: a total and a processed number.
 */
namespace Jalvavel.Processes.Plm.AutoProcessing
{
    public interface IAutoActionResult
    {
        int NbTotal { get; }
        int NbProcessed { get; }
    }
}
