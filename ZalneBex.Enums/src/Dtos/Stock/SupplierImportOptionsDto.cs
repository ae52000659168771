namespace ZalneBex.Stock
{
	/// <summary>
	/// The options of the supplier import (the DTO part of the stock/supplier/import route; 132's supplier import fills it).
	/// A column number is the sheet's column counted from 1; 0 leaves the column out.
	/// </summary>
	public class SupplierImportOptionsDto : ISupplierImportOptionsDto, IDto
	{
		public int AddressCityColumnNumber { get; set; }
		public int AddressContactColumnNumber { get; set; }
		public int AddressCountryColumnNumber { get; set; }
		public int AddressDescriptionColumnNumber { get; set; }
		public int AddressEmailColumnNumber { get; set; }
		public int AddressFaxColumnNumber { get; set; }
		public int AddressLine1ColumnNumber { get; set; }
		public int AddressLine2ColumnNumber { get; set; }
		public int AddressNameColumnNumber { get; set; }
		public int AddressPhoneColumnNumber { get; set; }
		public int AddressStateColumnNumber { get; set; }
		public int AddressZipCodeColumnNumber { get; set; }
		public int CompanyId { get; set; }
		public int FirstRowNumberToImport { get; set; }
		public bool IsAddressImportEnabled { get; set; }
		public int SupplierCodeColumnNumber { get; set; }
		public int SupplierComment1ColumnNumber { get; set; }
		public int SupplierComment2ColumnNumber { get; set; }
		public int SupplierDescriptionColumnNumber { get; set; }
		public int SupplierExternalIdColumnNumber { get; set; }
		public int SupplierNameColumnNumber { get; set; }
		public int SupplierSubContractorCompanyIdColumnNumber { get; set; }
		public int SupplierSubContractorIsAutoFeedbackColumnNumber { get; set; }
		public int SupplierSubContractorIsDetailedFeedbackColumnNumber { get; set; }
		public int SupplierTypeColumnNumber { get; set; }
		public int SupplierUnitSystemColumnNumber { get; set; }
	}
}
