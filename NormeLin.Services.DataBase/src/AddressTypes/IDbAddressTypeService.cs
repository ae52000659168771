using ZalneBex.Default.Entities.Common.AddressType;

namespace NormeLin.Services.DataBase.AddressTypes;

/// <summary>
/// Written here: no part held it. The address-type service reads and deletes by id through the base members
/// (the address and supplier services call GetByIdsAsEntityList, 075's handler GetAll).
/// </summary>
public interface IDbAddressTypeService : IDbIdDomainService<AddressTypeEntity, AddressTypeLink>
{
}
