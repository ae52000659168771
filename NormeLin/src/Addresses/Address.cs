using NormeLin.Lib.Enums;

namespace NormeLin.Addresses
{
    /// <summary>
    /// Written here: no part held it (119 held IAddressShared only). The address domain type that 004's address
    /// service, mapper and validator and 075's address mappers use: the shared fields and the address kind.
    /// </summary>
    public class Address : IAddressShared
    {
        public string AddressLine1 { get; set; } = string.Empty;

        public string AddressLine2 { get; set; } = string.Empty;

        public string City { get; set; } = string.Empty;

        public string ZipCode { get; set; } = string.Empty;

        public string State { get; set; } = string.Empty;

        public int? CountryId { get; set; }

        public string PhoneNumber { get; set; } = string.Empty;

        public string FaxNumber { get; set; } = string.Empty;

        public string Email { get; set; } = string.Empty;

        public string Contact { get; set; } = string.Empty;

        public AddressTypeValue Type { get; set; }

        public int? AddressTypeId { get; set; }
    }
}
