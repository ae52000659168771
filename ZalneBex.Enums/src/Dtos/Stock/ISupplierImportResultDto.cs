namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface ISupplierImportResultDto
	{
		string Details { get; set; }
		int LineNumber { get; set; }
		// The text key and the row index of a result, as 132's supplier import reads them off the back-end's answer (the
		// class holds KeyTrad; Index is another version's member that the back-end's service does not fill).
		string KeyTrad { get; set; }
		int? Index { get; set; }
	}
}
