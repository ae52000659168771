/*
 * Extends MefBuilderResult, which takes the Mef ids, with a list of Slc ids stored as given.
 */
namespace Jalvavel.Processes.Plm.MefBuilder
{
	using System.Collections.Generic;

	public class WeightMefBuilderResult : MefBuilderResult
    {
        public List<int> SlcIds { get; protected set; }

        public WeightMefBuilderResult(List<int> mefIds, List<int> slcIds) : base(mefIds)
        {
            this.SlcIds = slcIds;
        }
    }
}
