using ValvoNia.Base.Enums;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public interface IPriceEnquiryRespondSaveDto
	{
		int CompanyId { get; set; }
		Unite DisplayUnitSystem { get; set; }
		string ImportationFileName { get; set; }
		string Number { get; set; }
		int PenId { get; set; }
		int SupplierId { get; set; }
		string SupplierReference { get; set; }
	}
}
