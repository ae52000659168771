namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface ISupplierImportOptionsDto
	{
		int AddressCityColumnNumber { get; set; }
		int AddressContactColumnNumber { get; set; }
		int AddressCountryColumnNumber { get; set; }
		int AddressDescriptionColumnNumber { get; set; }
		int AddressEmailColumnNumber { get; set; }
		int AddressFaxColumnNumber { get; set; }
		int AddressLine1ColumnNumber { get; set; }
		int AddressLine2ColumnNumber { get; set; }
		int AddressNameColumnNumber { get; set; }
		int AddressPhoneColumnNumber { get; set; }
		int AddressStateColumnNumber { get; set; }
		int AddressZipCodeColumnNumber { get; set; }
		int CompanyId { get; set; }
		int FirstRowNumberToImport { get; set; }
		bool IsAddressImportEnabled { get; set; }
		int SupplierCodeColumnNumber { get; set; }
		int SupplierComment1ColumnNumber { get; set; }
		int SupplierComment2ColumnNumber { get; set; }
		int SupplierDescriptionColumnNumber { get; set; }
		int SupplierExternalIdColumnNumber { get; set; }
		int SupplierNameColumnNumber { get; set; }
		int SupplierSubContractorCompanyIdColumnNumber { get; set; }
		int SupplierSubContractorIsAutoFeedbackColumnNumber { get; set; }
		int SupplierSubContractorIsDetailedFeedbackColumnNumber { get; set; }
		int SupplierTypeColumnNumber { get; set; }
		int SupplierUnitSystemColumnNumber { get; set; }
	}
}
