using ValvoNia.Base.Enums;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PriceEnquiryRespondSaveDto : IPriceEnquiryRespondSaveDto
	{
		public int CompanyId { get; set; }
		public Unite DisplayUnitSystem { get; set; }
		public string ImportationFileName { get; set; }
		public string Number { get; set; }
		public int PenId { get; set; }
		public int SupplierId { get; set; }
		public string SupplierReference { get; set; }
	}
}
