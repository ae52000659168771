using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Common.AddressType;

/// <summary>
/// Written here: no part held it. Looked up by id like the other catalogue repositories.
/// </summary>
public interface IAddressTypeRepository : IIdRepository<AddressTypeEntity>
{
}
