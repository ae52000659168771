using ZalneBex.Base;

namespace ZalneBex.WorkshopDisplay
{
	/// <summary>
	/// A workshop display.
	/// </summary>
	public interface IWorkshopDisplayDto : IWorkshopDisplayItemDto
	{
		ICompanyDto Company { get; set; }

		int? CompanyId { get; set; }

		int? Id { get; set; }

		string Name { get; set; }

		IWorkshopDisplayItemsDto Items { get; set; }
	}
}
