/*
 * Converts export parameter settings between the DTO interface and the POCO interface, in both
 * directions, by copying each property by direct assignment. ToPoco builds a StockJsonExportParam
 * from a DTO, and ToDto builds a StockJsonExportParamDto from a POCO. Both methods copy the same
 * nineteen properties, so a value converted one way and then back keeps those nineteen values. A
 * property added to the interfaces must be added to both methods, or it is lost in one direction.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Mappers.Stock
{
    /// <summary>
    /// Holds no state; its two nested classes only name the direction of conversion.
    /// </summary>
    internal static class StockJsonExportParamMapper
    {
        internal static class ToPoco
        {
            /// <summary>
            /// Creates a new StockJsonExportParam and copies every property from the DTO into it; a
            /// null DTO gives null, not an empty object.
            /// </summary>
            internal static IStockJsonExportParam StockImportExportParamDto(IStockJsonExportParamDto paramDto)
            {
                // Starts as null so the method returns null when the guard below skips the copy.
                IStockJsonExportParam retVal = null;
                if (paramDto != null)
                {
                    // Assignment order differs from ToDto; only the set of properties matters.
                    retVal = new StockJsonExportParam();
                    retVal.UrlReceipt = paramDto.UrlReceipt;
                    retVal.UseFile = paramDto.UseFile;
                    retVal.UrlInventory = paramDto.UrlInventory;
                    retVal.Pwd = paramDto.Pwd;
                    retVal.HttpAddress = paramDto.HttpAddress;
                    retVal.ExportReusableScrap = paramDto.ExportReusableScrap;
                    retVal.UrlInternalMov = paramDto.UrlInternalMov;
                    retVal.UserName = paramDto.UserName;
                    retVal.UrlPurchReq = paramDto.UrlPurchReq;
                    retVal.MaxTimeoutWait = paramDto.MaxTimeoutWait;
                    retVal.DivisionCode = paramDto.DivisionCode;
                    retVal.FilePath = paramDto.FilePath;
                    retVal.UrlDelivery = paramDto.UrlDelivery;
                    retVal.OrganizationCode = paramDto.OrganizationCode;
                    retVal.UrlIssue = paramDto.UrlIssue;
                    retVal.LnkId = paramDto.LnkId;
                    retVal.CompanyCode = paramDto.CompanyCode;
                    retVal.UrlOrder = paramDto.UrlOrder;
                    retVal.FormatXml = paramDto.FormatXml;
                }
                return retVal;
            }
        }

        internal static class ToDto
        {
            /// <summary>
            /// Mirrors ToPoco.StockImportExportParamDto: a null POCO gives null; otherwise a new
            /// StockJsonExportParamDto gets the same nineteen properties.
            /// </summary>
            internal static IStockJsonExportParamDto StockImportExportParam(IStockJsonExportParam paramPOCO)
            {
                IStockJsonExportParamDto retVal = null;
                if (paramPOCO != null)
                {
                    // The result is always the concrete StockJsonExportParamDto, whatever type the
                    // input POCO has.
                    retVal = new StockJsonExportParamDto();
                    retVal.UrlInventory = paramPOCO.UrlInventory;
                    retVal.Pwd = paramPOCO.Pwd;
                    retVal.FilePath = paramPOCO.FilePath;
                    retVal.UrlDelivery = paramPOCO.UrlDelivery;
                    retVal.UrlOrder = paramPOCO.UrlOrder;
                    retVal.OrganizationCode = paramPOCO.OrganizationCode;
                    retVal.DivisionCode = paramPOCO.DivisionCode;
                    retVal.MaxTimeoutWait = paramPOCO.MaxTimeoutWait;
                    retVal.UrlIssue = paramPOCO.UrlIssue;
                    retVal.LnkId = paramPOCO.LnkId;
                    retVal.CompanyCode = paramPOCO.CompanyCode;
                    retVal.HttpAddress = paramPOCO.HttpAddress;
                    retVal.UserName = paramPOCO.UserName;
                    retVal.UseFile = paramPOCO.UseFile;
                    retVal.UrlInternalMov = paramPOCO.UrlInternalMov;
                    retVal.UrlReceipt = paramPOCO.UrlReceipt;
                    retVal.UrlPurchReq = paramPOCO.UrlPurchReq;
                    retVal.ExportReusableScrap = paramPOCO.ExportReusableScrap;
                    retVal.FormatXml = paramPOCO.FormatXml;
                }
                return retVal;
            }
        }
    }
}
