using ValvoNia.Base.Enums;

namespace ZalneBex.Base
{
	/// <summary>
	/// A contact of a supplier (BaseInfosApiClient.GetContacts).
	/// </summary>
	public class ContactDto : IContactDto
	{
		public string Comment1 { get; set; }

		public string Comment2 { get; set; }

		public string Comment3 { get; set; }

		public string Description { get; set; }

		public string Email { get; set; }

		public string Fax { get; set; }

		public string FirstName { get; set; }

		public string Function { get; set; }

		public int? Id { get; set; }

		public string Name { get; set; }

		public string Phone { get; set; }

		public Civility Title { get; set; }

		public string Email2 { get; set; }
	}
}
