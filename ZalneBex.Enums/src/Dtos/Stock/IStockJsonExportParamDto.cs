namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IStockJsonExportParamDto
	{
		string CompanyCode { get; set; }
		string DivisionCode { get; set; }
		bool ExportReusableScrap { get; set; }
		string FilePath { get; set; }
		bool FormatXml { get; set; }
		string HttpAddress { get; set; }
		int LnkId { get; set; }
		int MaxTimeoutWait { get; set; }
		string OrganizationCode { get; set; }
		string Pwd { get; set; }
		string UrlDelivery { get; set; }
		string UrlInternalMov { get; set; }
		string UrlInventory { get; set; }
		string UrlIssue { get; set; }
		string UrlOrder { get; set; }
		string UrlPurchReq { get; set; }
		string UrlReceipt { get; set; }
		bool UseFile { get; set; }
		string UserName { get; set; }
	}
}
