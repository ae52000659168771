/*
 * Lists all countries or those matching a set of ids, and applies changes through a country
 * manager.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Providers.Base {
	public interface ICountryProvider {
		List<ICountry> GetAllCountries();
		List<ICountry> GetCountryByIds(HashSet<int> countryIds);
		void ManageCountry(ICountryManager countryManager);
	}
}
