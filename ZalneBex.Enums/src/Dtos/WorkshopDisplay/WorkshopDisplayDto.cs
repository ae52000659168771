using ZalneBex.Base;

namespace ZalneBex.WorkshopDisplay
{
	/// <summary>
	/// A workshop display.
	/// </summary>
	public class WorkshopDisplayDto : IWorkshopDisplayDto
	{
		public ICompanyDto Company { get; set; }

		public int? CompanyId { get; set; }

		public int? Id { get; set; }

		public string Name { get; set; }

		public string Comment { get; set; }

		public double Time { get; set; }

		public IWorkshopDisplayItemsDto Items { get; set; }
	}
}
