/*
 * Reads addresses through Address_Factory on the connection inherited from ProviderBase and maps
 * the returned rows to IAddress objects. Each method is one factory query followed by a mapping
 * extension; the two set-based lookups return null when the mapper yields null.
 */
using NormeLin.Base.Address;
using NormeLin.Base.Providers.Mappers.Base;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using ZalneBex.Enums.Base;
using System.Collections.Generic;
using System.Linq;
using Logic = Jalvavel.Logic;

namespace NormeLin.Base.Providers.Base
{
	public class AddressProvider : ProviderBase, IAddressProvider
	{
		public AddressProvider(IDbParams dbParams) : base(dbParams) { }

		public IAddress GetAddress(int adrId)
		{
			// The single id is wrapped in a one-element set so that the set-based, country-joined
			// query serves this lookup too; GetFirst takes that row before mapping.
			return Address_Factory.GetAddressesWithCountry(new HashSet<int> { adrId }, Connection).GetFirst().ToAddress();
		}

		public List<IAddress> GetAddresses(HashSet<int> adrIds)
		{
			List<Logic.Objects.Base.Address> addresses = Address_Factory.GetAddressesWithCountry(adrIds, Connection).ToAddressesList();

			if (addresses == null)
				return null;

			return addresses.Cast<IAddress>().ToList();
		}

		public List<IAddress> GetAddressByCompanyIds(HashSet<int> companyIds)
		{
			List<Logic.Objects.Base.Address> addresses = Address_Factory.GetByCompanyIds(companyIds, Connection).ToAddressesList();

			if (addresses == null)
				return null;

			return addresses.Cast<IAddress>().ToList();
		}

		public IEnumerable<IAddress> GetAddresses(int companyId, int contractId, int projectId, int supplierId, AddressScope scope = AddressScope.None)
		{
			return Address_Factory.GetAddressesWithCountry(companyId, contractId, projectId, supplierId, scope, Connection).ToAddressesList();
		}
	}
}
