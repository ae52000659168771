using ZalneBex.Enums.Base;
namespace ZalneBex.Base
{
	/// <summary>
	/// An address.
	/// </summary>
	public interface IAddressDto : IDto
	{
		string Address1 { get; set; }

		string Address2 { get; set; }

		string City { get; set; }

		string CountryName { get; set; }

		string ZipCode { get; set; }

		string FullAddress { get; set; }

		// The contact e-mail that AddressDto holds and Jalvavel.Logic's PriceEnquiryService (.SetProductionChangeForArticleWeight) prints on an exported enquiry.
		string Email { get; set; }

		// held by AddressDto (the one implementation); 053's stock view models read it through this interface
		int? Id { get; set; }

		string Label { get; set; }

		AddressScope Scope { get; set; }
	}
}
