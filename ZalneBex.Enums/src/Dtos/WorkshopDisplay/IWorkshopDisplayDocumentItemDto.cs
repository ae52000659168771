using System.Collections.Generic;

namespace ZalneBex.WorkshopDisplay
{
	/// <summary>
	/// A document shown on a workshop display.
	/// </summary>
	public interface IWorkshopDisplayDocumentItemDto : IWorkshopDisplayItemDto
	{
		List<string> Documents { get; set; }

		string FolderPath { get; set; }
	}
}
