/*
 * Holds one line of a price enquiry as plain properties: the parent enquiry id, a position Index,
 * the stock article, an optional purchase request line and the requested size and quantity, all
 * stored exactly as set.
 */
using System;
using System.Diagnostics;

using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
	[DebuggerDisplay("Id={this.Id}")]
	public class PriceEnquiryDetail : IPriceEnquiryDetail, ILogicObject
	{
		int id;
		/// <summary>
		/// PriceEnquiryDetail.Id
		/// </summary>
		public int Id
		{
			get { return id; }
			set { id = value; }
		}
		int priceEnquiryId;
		/// <summary>
		/// PriceEnquiryDetail.PriceEnquiryId
		/// </summary>
		public int PriceEnquiryId
		{
			get { return priceEnquiryId; }
			set { priceEnquiryId = value; }
		}
		/// <summary>
		/// A plain int; nothing here keeps it unique or gapless within one enquiry, so ordering
		/// lines by it depends on callers.
		/// </summary>
		int index;
		/// <summary>
		/// PriceEnquiryDetail.Index
		/// </summary>
		public int Index
		{
			get { return index; }
			set { index = value; }
		}
		int stockArticleId;
		/// <summary>
		/// PriceEnquiryDetail.StockArticleId
		/// </summary>
		public int StockArticleId
		{
			get { return stockArticleId; }
			set { stockArticleId = value; }
		}
		/// <summary>
		/// Null leaves the line without a purchase request detail link.
		/// </summary>
		int? purchaseRequestDetailId;
		/// <summary>
		/// PriceEnquiryDetail.PurchaseRequestDetailId
		/// </summary>
		public int? PurchaseRequestDetailId
		{
			get { return purchaseRequestDetailId; }
			set { purchaseRequestDetailId = value; }
		}
		/// <summary>
		/// Quantity, Length and Width are non-nullable doubles that read 0 when unset, while Weight
		/// below is nullable, so only the weight can be left unknown.
		/// </summary>
		double quantity;
		/// <summary>
		/// PriceEnquiryDetail.Quantity
		/// </summary>
		public double Quantity
		{
			get { return quantity; }
			set { quantity = value; }
		}
		double length;
		/// <summary>
		/// PriceEnquiryDetail.Length
		/// </summary>
		public double Length
		{
			get { return length; }
			set { length = value; }
		}
		double width;
		/// <summary>
		/// PriceEnquiryDetail.Width
		/// </summary>
		public double Width
		{
			get { return width; }
			set { width = value; }
		}
		double? weight;
		/// <summary>
		/// PriceEnquiryDetail.Weight
		/// </summary>
		public double? Weight
		{
			get { return weight; }
			set { weight = value; }
		}
		string comment;
		/// <summary>
		/// PriceEnquiryDetail.Comment
		/// </summary>
		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}
		/// <summary>
		/// Status and ProductionChange use enums specific to detail lines, separate from the types
		/// on the PriceEnquiry header.
		/// </summary>
		PriceEnquiryDetailStatus status;
		/// <summary>
		/// PriceEnquiryDetail.Status
		/// </summary>
		public PriceEnquiryDetailStatus Status
		{
			get { return status; }
			set { status = value; }
		}
		PriceEnquiryDetailProductionChange productionChange;
		/// <summary>
		/// PriceEnquiryDetail.ProductionChange
		/// </summary>
		public PriceEnquiryDetailProductionChange ProductionChange
		{
			get { return productionChange; }
			set { productionChange = value; }
		}
	}
}
