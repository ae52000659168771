namespace ZalneBex.Stock.ExportDataPNI
{
	/// <summary>
	/// Auxiliary data of the stock export: an id and a description for each kind of item.
	/// </summary>
	public class ExportStockAuxDataDto : IExportStockAuxDataDto
	{
		public int CntId { get; set; }

		public string CntDesc { get; set; }

		public int SupId { get; set; }

		public string SupDesc { get; set; }

		public int EmpId { get; set; }

		public string EmpDesc { get; set; }

		public int ComId { get; set; }

		public string ComDesc { get; set; }

		public int StrId { get; set; }

		public string StrDesc { get; set; }

		public int UntId { get; set; }

		public string UntDesc { get; set; }

		public int LocId { get; set; }

		public string LocDesc { get; set; }
	}
}
