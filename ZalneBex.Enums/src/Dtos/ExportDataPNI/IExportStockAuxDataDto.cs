namespace ZalneBex.Stock.ExportDataPNI
{
	/// <summary>
	/// Auxiliary data of the stock export: an id and a description for each kind of item.
	/// </summary>
	public interface IExportStockAuxDataDto
	{
		int CntId { get; set; }

		string CntDesc { get; set; }

		int SupId { get; set; }

		string SupDesc { get; set; }

		int EmpId { get; set; }

		string EmpDesc { get; set; }

		int ComId { get; set; }

		string ComDesc { get; set; }

		int StrId { get; set; }

		string StrDesc { get; set; }

		int UntId { get; set; }

		string UntDesc { get; set; }

		int LocId { get; set; }

		string LocDesc { get; set; }
	}
}
