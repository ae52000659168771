namespace ZalneBex.Workstation
{
	/// <summary>
	/// A workstation.
	/// </summary>
	public interface IWorkstationDto
	{
		int Brand { get; set; }

		int CncType { get; set; }

		int? CompanyId { get; set; }

		string Description { get; set; }

		int? Id { get; set; }

		string IpAddress { get; set; }

		string Name { get; set; }
	}
}
