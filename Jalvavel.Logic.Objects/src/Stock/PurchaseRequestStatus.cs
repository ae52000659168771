/*
 * Plain data holders for the stock module: a purchase request status record with its employee and
 * audit fields, a reduced status record for saving, a list type for status records, a numeric
 * indicator pair, and the connection, URL and file settings for a JSON export. None of these
 * classes contains logic beyond property storage, except that FormatXml maps an unset backing
 * value to false.
 */
using System;

using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Stock;

using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// The debugger view shows only the two identifiers, so status and dates have to be inspected
    /// by expanding the object.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("PurchaseRequestId={this.PurchaseRequestId}, EmployeeId={this.EmployeeId}")]
    public class PurchaseRequestStatus : IPurchaseRequestStatus
    {
        public int PurchaseRequestId { get; set; }
        
        /// <summary>
        /// EmployeeId and Employee are set independently; nothing here keeps the id in step with
        /// the loaded object.
        /// </summary>
        public Nullable<int> EmployeeId { get; set; }
        public IEmployee Employee { get; set; }
        
        public PurchaseRequestStatusValue Status { get; set; }
        public DateTime StatusDateTime { get; set; }
        public DateTime CreationDateTime { get; set; }
        public string CreationUserName { get; set; }
    }
    
    /// <summary>
    /// PurchaseRequestStatusList interface.
    /// </summary>
    public interface IPurchaseRequestStatusList : IList<IPurchaseRequestStatus>
    {
    }

    /// <summary>
    /// Gives the status interface list a concrete List-based implementation, so callers can pass a
    /// plain list where the interface type is expected.
    /// </summary>
    public class PurchaseRequestStatusList : List<IPurchaseRequestStatus>, IPurchaseRequestStatusList
    {
    }
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}")]
    public class PurchaseRequestStatusSave : IPurchaseRequestStatusSave
    {
        /// <summary>
        /// Holds the same core fields as PurchaseRequestStatus but without the Employee object and
        /// the creation audit fields.
        /// </summary>
        public int PurchaseRequestId { get; set; }
        public Nullable<int> EmployeeId { get; set; }
        public PurchaseRequestStatusValue Status { get; set; }
        public DateTime StatusDateTime { get; set; }
    }
    
    /// <summary>
    /// Main and Secondary are stored as given, with no relation enforced between them or the
    /// indicator kind.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Indicator={this.Indicator}, Main={this.Main}, Secondary={this.Secondary}")]
    public class SimpleIndicator : ISimpleIndicator
    {
        
        public StockIndicator Indicator { get; set; }
        public double Main { get; set; }
        public double Secondary { get; set; }
    }

    public class StockJsonExportParam : IStockJsonExportParam
	{
		public int LnkId { get; set; }
		public string HttpAddress { get; set; }
		public string UserName { get; set; }
		public string Pwd { get; set; } 

		public string CompanyCode { get; set; }
		public string DivisionCode { get; set; }
		public string OrganizationCode { get; set; }
		public int MaxTimeoutWait { get; set; }
		public bool ExportReusableScrap { get; set; }

		public string UrlPurchReq { get; set; }
		public string UrlOrder { get; set; }
		public string UrlDelivery { get; set; }
		public string UrlReceipt { get; set; }
		public string UrlIssue { get; set; }
		public string UrlInventory { get; set; }
		public string UrlInternalMov { get; set; }
		public bool UseFile { get; set; }
		public string FilePath { get; set; }
		/// <summary>
		/// The nullable backing field lets FormatXml read false both when it was never assigned and
		/// when it was set to false.
		/// </summary>
		bool? formatXml;
		public bool FormatXml { get { return formatXml == true; } set { formatXml = value; } }		
	}
	
}
