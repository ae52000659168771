/*
 * Holds the inputs and output of a workstation read. The args give ids, an optional workstation, a
 * connection and flags for the extra data to include, and the result wraps the list that was read.
 */
namespace Jalvavel.Processes.Plm.Workstation
{
	using NormeLin;
	using Jalvavel.Processes.Api.Model;
	using System.Linq;

	public class WorkstationReaderArgs
	{
		public int WsId { get; set; }
		public int EmpId { get; set; }
		public int CpyId { get; set; }
		public Jalvavel.Processes.Api.Model.Workstation Workstation { get; set; }
		public ConnectionFlavorBase CnxObject { get; set; }
		public bool WithImage { get; set; }
		public bool InHandling { get; set; }
		public bool WithFeedbackLastIds { get; set; }
		public bool WithAuthorisations { get; set; }
		public bool WithLastActivity { get; set; }
	}

	public class WorkstationReaderResult
	{
		public WorkstationList Workstations { get; set; }
		/// <summary>
		/// Returns null rather than throwing when the list is null or empty; otherwise it returns
		/// the first entry in list order.
		/// </summary>
		public Jalvavel.Processes.Api.Model.Workstation GetFirst()
		{
			if (this.Workstations != null && this.Workstations.Count > 0)
				return this.Workstations.First();

			return null;
		}
	}


}
