/*
 * Base for builder results, holding the id list reference passed at construction.
 */
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.MefBuilder
{
    public abstract class MefBuilderResult
    {
        public List<int> MefIds { get; protected set; }

        public MefBuilderResult(List<int> mefIds)
        {
            this.MefIds = mefIds;
        }
    }
}
