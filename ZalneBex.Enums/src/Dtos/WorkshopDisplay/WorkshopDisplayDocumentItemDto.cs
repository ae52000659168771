using System.Collections.Generic;

namespace ZalneBex.WorkshopDisplay
{
	/// <summary>
	/// A document shown on a workshop display.
	/// </summary>
	public class WorkshopDisplayDocumentItemDto : IWorkshopDisplayDocumentItemDto
	{
		public string Comment { get; set; }

		public double Time { get; set; }

		public List<string> Documents { get; set; }

		public string FolderPath { get; set; }
	}
}
