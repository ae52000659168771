/*
 * Settings for a stock export: address, user name, Pwd and organisation codes, a timeout, per-flow
 * URLs, a reusable scrap switch, file output with a path, and an XML format switch.
 */
namespace Jalvavel.Logic.Objects.Stock
{
    public interface IStockJsonExportParam : ILogicObject
    {
        int LnkId { get; set; }
        string HttpAddress { get; set; }
        string UserName { get; set; }
        string Pwd { get; set; }
        string CompanyCode { get; set; }
        string DivisionCode { get; set; }
        string OrganizationCode { get; set; }
        int MaxTimeoutWait { get; set; }
        bool ExportReusableScrap { get; set; }
        string UrlPurchReq { get; set; }
        string UrlOrder { get; set; }
        string UrlDelivery { get; set; }
        string UrlReceipt { get; set; }
        string UrlIssue { get; set; }
        string UrlInventory { get; set; }
        string UrlInternalMov { get; set; }
        /// <summary>
        /// UseFile and FilePath are independent; setting the path alone leaves UseFile false.
        /// </summary>
        bool UseFile { get; set; }
        string FilePath { get; set; }
        bool FormatXml { get; set; }
    }
}
