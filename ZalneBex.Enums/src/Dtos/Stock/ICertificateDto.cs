using System;
using System.Collections.Generic;
using ZalneBex.Base;
using ZalneBex.Documents;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A material certificate.
	/// </summary>
	public interface ICertificateDto : IDto
	{
		IEnumValueDto CertificateType { get; set; }
		int CompanyId { get; set; }
		DateTime? ControlDateTime { get; set; }
		CountryDto Country { get; set; }
		int? CountryId { get; set; }
		int DocumentFlag { get; set; }
		List<DocumentDto> Documents { get; set; }
		int Id { get; set; }
		string Number { get; set; }
		bool OnlyAddDocuments { get; set; }
		DateTime? ShippingDateTime { get; set; }
		ISupplierDto Supplier { get; set; }
		List<TrackingDto> Trackings { get; set; }
	}
}
