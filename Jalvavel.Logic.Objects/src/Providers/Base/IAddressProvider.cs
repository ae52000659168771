/*
 * Looks up addresses by a single id, by sets of address or company ids, or by company, contract,
 * project and supplier ids combined.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Base;

namespace Jalvavel.Logic.Objects.Providers.Base {
	public interface IAddressProvider {
		IAddress GetAddress(int adrId);
		List<IAddress> GetAddresses(HashSet<int> adrIds);
		List<IAddress> GetAddressByCompanyIds(HashSet<int> companyIds);
		/// <summary>
		/// The scope defaults to AddressScope.All when omitted.
		/// </summary>
		IEnumerable<IAddress> GetAddresses(int companyId, int contractId, int projectId, int supplierId, AddressScope scope = AddressScope.All);
	}
}
