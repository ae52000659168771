/*
 * Result of an automatic action, holding a total count and a processed count that only the
 * constructor can set.
 */
namespace Jalvavel.Processes.Plm.AutoProcessing
{
    public class AutoActionResult : IAutoActionResult
    {
        int nbTotal;
        int nbProcessed;
        public int NbTotal { get => nbTotal; private set => nbTotal = value; }
        public int NbProcessed { get => nbProcessed; private set => nbProcessed = value; }

        public AutoActionResult(int nbTotal, int nbProcessed)
        {
            NbTotal = nbTotal;
            NbProcessed = nbProcessed;
        }
    }
}
