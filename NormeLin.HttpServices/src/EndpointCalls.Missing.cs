namespace NormeLin.HttpServices;

/// <summary>
/// The data backend routes that the clients call by name (no part holds it; written from its one caller, the address-type
/// client). The route follows the contact client's "Contact/GetAll" (the entity, then the operation).
/// </summary>
public static class EndpointCalls
{
    public static class AddressTypes
    {
        public const string GetAll = "AddressType/GetAll";
    }
}
