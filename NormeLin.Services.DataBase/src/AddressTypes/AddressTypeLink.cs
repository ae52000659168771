/*
 * Partial link class binding the address-type model to the generic domain link base.
 */
using NormeLin.AddressTypes;

namespace NormeLin.Services.DataBase.AddressTypes;

public partial class AddressTypeLink : DomainLink<AddressType, AddressTypeLink.AdditionalProperties, AddressTypeLink.ExpandLinks>
{
    public AddressTypeLink()
    {
    }
}
