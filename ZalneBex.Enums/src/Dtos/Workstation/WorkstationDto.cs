namespace ZalneBex.Workstation
{
	/// <summary>
	/// A workstation.
	/// </summary>
	public class WorkstationDto : IWorkstationDto
	{
		public int Brand { get; set; }

		public int CncType { get; set; }

		public int? CompanyId { get; set; }

		public string Description { get; set; }

		public int? Id { get; set; }

		public string IpAddress { get; set; }

		public string Name { get; set; }
	}
}
