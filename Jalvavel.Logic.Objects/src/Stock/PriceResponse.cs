/*
 * Holds one supplier's priced answer to a single enquiry line, tying the enquiry, its detail line
 * and the supplier together by id, with the offered size, quantity, price and amount stored
 * exactly as set.
 */
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
	[DebuggerDisplay("Id={this.Id}")]
	public class PriceResponse : IPriceResponse, ILogicObject
	{
		int id;
		/// <summary>
		/// PriceResponse.Id
		/// </summary>
		public int Id
		{
			get { return id; }
			set { id = value; }
		}
		int priceEnquiryId;
		/// <summary>
		/// #PriceResponse.PriceEnquiryId
		/// </summary>
		public int PriceEnquiryId
		{
			get { return priceEnquiryId; }
			set { priceEnquiryId = value; }
		}
		int priceEnquiryDetailId;
		/// <summary>
		/// #PriceResponse.PriceEnquiryDetailId
		/// </summary>
		public int PriceEnquiryDetailId
		{
			get { return priceEnquiryDetailId; }
			set { priceEnquiryDetailId = value; }
		}
		int supplierId;
		/// <summary>
		/// #PriceResponse.SupplierId
		/// </summary>
		public int SupplierId
		{
			get { return supplierId; }
			set { supplierId = value; }
		}
		/// <summary>
		/// Quantity, Length, Width and Weight have the same types as the matching fields of
		/// PriceEnquiryDetail, so values can be copied between a line and its response one field at
		/// a time.
		/// </summary>
		double quantity;
		/// <summary>
		/// PriceResponse.Quantity
		/// </summary>
		public double Quantity
		{
			get { return quantity; }
			set { quantity = value; }
		}
		double length;
		/// <summary>
		/// PriceResponse.Length
		/// </summary>
		public double Length
		{
			get { return length; }
			set { length = value; }
		}
		double width;
		/// <summary>
		/// PriceResponse.Width
		/// </summary>
		public double Width
		{
			get { return width; }
			set { width = value; }
		}
		double? weight;
		/// <summary>
		/// PriceResponse.Weight
		/// </summary>
		public double? Weight
		{
			get { return weight; }
			set { weight = value; }
		}
		string comment;
		/// <summary>
		/// PriceResponse.Comment
		/// </summary>
		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}
		int valuationUnitId;
		/// <summary>
		/// PriceResponse.ValuationUnitId
		/// </summary>
		public int ValuationUnitId
		{
			get { return valuationUnitId; }
			set { valuationUnitId = value; }
		}
		/// <summary>
		/// Price and Amount are stored independently; nothing here computes Amount from Price and
		/// Quantity, so a caller that changes one must update the other.
		/// </summary>
		double price;
		/// <summary>
		/// PriceResponse.Price
		/// </summary>
		public double Price
		{
			get { return price; }
			set { price = value; }
		}
		double amount;
		/// <summary>
		/// PriceResponse.Amount
		/// </summary>
		public double Amount
		{
			get { return amount; }
			set { amount = value; }
		}
		/// <summary>
		/// A plain flag with no link to other responses, so nothing here stops several responses
		/// for the same detail line from all being selected.
		/// </summary>
		bool isSelected;
		/// <summary>
		/// PriceResponse.IsSelected
		/// </summary>
		public bool IsSelected
		{
			get { return isSelected; }
			set { isSelected = value; }
		}
	}
}
