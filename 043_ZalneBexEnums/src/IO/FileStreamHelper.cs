namespace ZalneBex.IO
{
	/// <summary>
	/// The file import helpers of the stock back-end; of them only the status under which an imported row is filed
	/// came into use (Jalvavel.Logic's InventoryService files its imported inventory rows by it).
	/// </summary>
	public static class FileStreamHelper
	{
		public enum ImportedDataStatus
		{
			Success,
			Error,
			DatabaseSave
		}
	}
}
