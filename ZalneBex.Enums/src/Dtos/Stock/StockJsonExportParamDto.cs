namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class StockJsonExportParamDto : IStockJsonExportParamDto
	{
		public string CompanyCode { get; set; }
		public string DivisionCode { get; set; }
		public bool ExportReusableScrap { get; set; }
		public string FilePath { get; set; }
		public bool FormatXml { get; set; }
		public string HttpAddress { get; set; }
		public int LnkId { get; set; }
		public int MaxTimeoutWait { get; set; }
		public string OrganizationCode { get; set; }
		public string Pwd { get; set; }
		public string UrlDelivery { get; set; }
		public string UrlInternalMov { get; set; }
		public string UrlInventory { get; set; }
		public string UrlIssue { get; set; }
		public string UrlOrder { get; set; }
		public string UrlPurchReq { get; set; }
		public string UrlReceipt { get; set; }
		public bool UseFile { get; set; }
		public string UserName { get; set; }
	}
}
