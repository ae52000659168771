/*
 * Carries the company id and the filter whose ids and level select what the loader fetches.
 */
using NormeLin.Plm.Analysis;

namespace Jalvavel.Processes.Plm.Analysis
{
    public class PartToolingProdLoaderArgs
    {
        public int CpyId { get; set; }

        public AnalysisFilterObject AnalysisFilterObject { get; set; }

    }

}
