/*
 * Fetches contacts by one id, by a set of ids, or through an int overload taking a supplier id.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Providers.Base {
	public interface IContactProvider {
		IContact GetContact(int conId);
		List<IContact> GetContacts(HashSet<int> conIds);
		List<IContact> GetContacts(int supId);
	}
}
