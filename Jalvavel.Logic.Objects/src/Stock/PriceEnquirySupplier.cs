/*
 * Pairs one supplier with a price enquiry and keeps that supplier's reference and name as plain
 * strings, stored as set.
 */
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
	[DebuggerDisplay("Id={this.Id}")]
	public class PriceEnquirySupplier : IPriceEnquirySupplier, ILogicObject
	{
		/// <summary>
		/// Nullable, unlike SupplierId, so a supplier entry can be held with no enquiry id.
		/// </summary>
		int? priceEnquiryId;
		/// <summary>
		/// #PriceEnquirySupplier.PriceEnquiryId
		/// </summary>
		public int? PriceEnquiryId
		{
			get { return priceEnquiryId; }
			set { priceEnquiryId = value; }
		}
		int supplierId;
		/// <summary>
		/// PriceEnquirySupplier.SupplierId
		/// </summary>
		public int SupplierId
		{
			get { return supplierId; }
			set { supplierId = value; }
		}
		string supplierReference;
		/// <summary>
		/// PriceEnquirySupplier.SupplierReference
		/// </summary>
		public string SupplierReference
		{
			get { return supplierReference; }
			set { supplierReference = value; }
		}
		string supplierName;
		/// <summary>
		/// #PriceEnquirySupplier.SupplierName
		/// </summary>
		public string SupplierName
		{
			get { return supplierName; }
			set { supplierName = value; }
		}
	}
}
