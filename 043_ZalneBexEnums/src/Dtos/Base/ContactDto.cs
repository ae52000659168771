namespace ZalneBex.Base
{
	/// <summary>
	/// A contact of a supplier (BaseInfosApiClient.GetContacts).
	/// </summary>
	public class ContactDto : IContactDto
	{
	}
}
