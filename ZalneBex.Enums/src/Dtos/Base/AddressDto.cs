using ZalneBex.Enums.Base;

namespace ZalneBex.Base
{
	/// <summary>
	/// An address (BaseInfosApiClient.GetAddresses).
	/// </summary>
	public class AddressDto : IAddressDto
	{
		public string Address1 { get; set; }

		public string Address2 { get; set; }

		public string City { get; set; }

		public int? CompanyId { get; set; }

		public string Contact { get; set; }

		public int CountryId { get; set; }

		public string CountryName { get; set; }

		public string Email { get; set; }

		public string Fax { get; set; }

		public int? Id { get; set; }

		public string Label { get; set; }

		public string Phone { get; set; }

		public AddressScope Scope { get; set; }

		public string State { get; set; }

		public string ZipCode { get; set; }

		public string FullAddress { get; set; }

	}
}
