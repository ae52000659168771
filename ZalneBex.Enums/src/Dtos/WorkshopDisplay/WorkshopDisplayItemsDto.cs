using System.Collections.Generic;

namespace ZalneBex.WorkshopDisplay
{
	/// <summary>
	/// The items of a workshop display.
	/// </summary>
	public class WorkshopDisplayItemsDto : List<IWorkshopDisplayItemDto>, IWorkshopDisplayItemsDto
	{
	}
}
