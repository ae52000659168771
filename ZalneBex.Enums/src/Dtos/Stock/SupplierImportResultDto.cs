namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock back-end (Jalvavel.Processes.Base BackendApi clients).
	/// </summary>
	public class SupplierImportResultDto : ISupplierImportResultDto
	{
		public string Details { get; set; }
		public string KeyTrad { get; set; }
		public int LineNumber { get; set; }
		public int? Index { get; set; }
	}
}
