using System;
using System.Collections.Generic;
using ZalneBex.Base;
using ZalneBex.Documents;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A material certificate (TrackingApiClient.GetCertificate).
	/// </summary>
	public class CertificateDto : ICertificateDto
	{
		public IEnumValueDto CertificateType { get; set; }
		public int CompanyId { get; set; }
		public DateTime? ControlDateTime { get; set; }
		public CountryDto Country { get; set; }
		public int? CountryId { get; set; }
		public int DocumentFlag { get; set; }
		public List<DocumentDto> Documents { get; set; }
		public int Id { get; set; }
		public string Number { get; set; }
		public bool OnlyAddDocuments { get; set; }
		public DateTime? ShippingDateTime { get; set; }
		public ISupplierDto Supplier { get; set; }
		public List<TrackingDto> Trackings { get; set; }
	}
}
