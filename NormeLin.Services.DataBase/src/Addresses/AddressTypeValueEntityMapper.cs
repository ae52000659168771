/*
 * Relies wholly on DefaultEnumMapper for mapping between AddressTypeValueEntity and
 * AddressTypeValue, adding nothing of its own.
 */
using NormeLin.Lib.Enums;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Addresses;

public class AddressTypeValueEntityMapper : DefaultEnumMapper<AddressTypeValueEntity, AddressTypeValue>
{
    public AddressTypeValueEntityMapper()
    {
    }
}
