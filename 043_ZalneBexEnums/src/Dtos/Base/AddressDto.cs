namespace ZalneBex.Base
{
	/// <summary>
	/// An address (BaseInfosApiClient.GetAddresses).
	/// </summary>
	public class AddressDto : IAddressDto
	{
	}
}
