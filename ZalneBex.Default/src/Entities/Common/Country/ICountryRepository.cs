using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Common.Country;

/// <summary>
/// Written here: no part held it. Looked up by id like the other catalogue repositories.
/// </summary>
public interface ICountryRepository : IIdRepository<CountryEntity>
{
}
