/*
 * Plain settable export parameters that also carry subcontractor id and name alongside
 * SelectionId, MefId, MefName, WsIdList and NestingIdList.
 */
namespace Jalvavel.Processes.Plm.Link
{
	using Jalvavel.Processes.Api.Model.Link;
	using System.Collections.Generic;

	public class ProjectExportParameters : ILinkExportParameters, ILinkSubContractor
    {
        public int SelectionId { get; set; }

        public int MefId { get; set; }
        public string MefName { get; set; }

        public List<int> WsIdList { get; set; }
        public List<int> NestingIdList { get; set; }

        public int SubContractorId { get; set; }
        public string SubContractorName { get ; set ; }
    }
}
