/*
 * Holds a country, identified by its name, which starts as an empty string.
 */
using NormeLin.Lib;

namespace NormeLin.Countries;

public class Country : ICountryShared
{
	public string Name { get; set; } = string.Empty;
}
