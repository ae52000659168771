namespace ZalneBex.IO
{
	/// <summary>
	/// The file import helpers of the stock back-end; of them the status under which an imported row is filed
	/// (Jalvavel.Logic's InventoryService files its imported inventory rows by it) and the file deletion that
	/// Jalvavel.Logic's DocumentDeletingOperation calls came into use.
	/// </summary>
	public static class FileStreamHelper
	{
		public enum ImportedDataStatus
		{
			Success,
			Error,
			DatabaseSave
		}

		/// <summary>
		/// Deletes the file; false when it is not there or cannot be deleted (Jalvavel.Logic's
		/// DocumentDeletingOperation logs either outcome and goes on).
		/// </summary>
		public static bool TryDeleteFile(string path)
		{
			if (!System.IO.File.Exists(path))
				return false;
			try
			{
				System.IO.File.Delete(path);
				return true;
			}
			catch (System.IO.IOException)
			{
				return false;
			}
			catch (System.UnauthorizedAccessException)
			{
				return false;
			}
		}
	}
}
