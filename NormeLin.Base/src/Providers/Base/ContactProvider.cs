/*
 * Reads contacts by id, by id set or by supplier through Contact_Factory on the inherited
 * connection and maps the rows to IContact. The set and supplier lookups return null when the
 * mapper yields null, and otherwise cast each mapped contact to the interface.
 */
using NormeLin.Base.Contact;
using NormeLin.Base.Providers.Mappers.Base;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Base.Providers.Base
{
	public class ContactProvider : ProviderBase, IContactProvider
	{
		public ContactProvider(IDbParams dbParams) : base(dbParams) { }

		public IContact GetContact(int conId)
		{
			return Contact_Factory.GetById(conId, Connection).GetFirst().ContactRowToContact();
		}

		public List<IContact> GetContacts(HashSet<int> conIds)
		{
			var contacts = Contact_Factory.GetByIds(conIds, Connection).ContactTableToContactsList();
			
			if (contacts == null)
				return null;

			return contacts.Cast<IContact>().ToList();
		}

		public List<IContact> GetContacts(int supId)
		{
			var contacts = Contact_Factory.GetBySupplierId(supId, Connection).ContactTableToContactsList();

			if (contacts == null)
				return null;

			return contacts.Cast<IContact>().ToList();
		}
	}
}
