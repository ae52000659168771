/*
 * Holds one address with its contact fields, type and audit stamps as a mutable record, so
 * equality compares every value rather than the reference. Each positional parameter seeds a
 * hand-written settable property of the same name, which takes the place of the init-only property
 * a record would otherwise generate and lets each one carry a Description label.
 */
using System;
using System.ComponentModel;

using NormeLin.Addresses;

using GarteVia.Core.SqlData.Dto;

namespace NormeLin.HttpServices.Addresses.Dto
{
    /// <summary>
    /// Omitted arguments default to empty strings, null IDs, the Customer type, default(DateTime)
    /// dates and zero user IDs; a call that names any argument, such as new DataAddressDto(City:
    /// "Lyon"), gets these values, not those of the constructor below.
    /// </summary>
    public record DataAddressDto(string AddressLine1 = "",
        string AddressLine2 = "", string City = "", string ZipCode = "",
        string State = "", int? CountryId = null, string PhoneNumber = "",
        string FaxNumber = "", string Email = "", string Contact = "",
        AddressTypeValueDto Type = AddressTypeValueDto.Customer,
        int? AddressTypeId = null, DateTime CreationDate = new(),
        DateTime ModificationDate = new(), int CreationUserId = default,
        int ModificationUserId = default) : ISaveIdData, IAddressShared
    {
        /// <summary>
        /// Overload resolution prefers this constructor over the all-optional one for a call with
        /// no arguments, so new DataAddressDto() stamps both dates with the local DateTime.Now and
        /// sets both user IDs to -1.
        /// </summary>
        public DataAddressDto() : this(string.Empty, string.Empty,
            string.Empty, string.Empty, string.Empty, null, string.Empty,
            string.Empty, string.Empty, string.Empty,
            AddressTypeValueDto.Customer, null, DateTime.Now,
            DateTime.Now, -1, -1)
        {
        }

        [Description("Line1")]
        public string AddressLine1
        {
            get; set;
        } = AddressLine1;

        [Description("Line2")]
        public string AddressLine2
        {
            get; set;
        } = AddressLine2;

        [Description("City")]
        public string City
        {
            get; set;
        } = City;

        [Description("Zip code")]
        public string ZipCode
        {
            get; set;
        } = ZipCode;

        [Description("State")]
        public string State
        {
            get; set;
        } = State;

        [Description("Country ID")]
        public int? CountryId
        {
            get; set;
        } = CountryId;

        [Description("Phone number")]
        public string PhoneNumber
        {
            get; set;
        } = PhoneNumber;

        [Description("Fax number")]
        public string FaxNumber
        {
            get; set;
        } = FaxNumber;

        [Description("Email")]
        public string Email
        {
            get; set;
        } = Email;

        [Description("Contact")]
        public string Contact
        {
            get; set;
        } = Contact;

        [Description("Type")]
        public AddressTypeValueDto Type
        {
            get; set;
        } = Type;

        [Description("Address Type ID")]
        public int? AddressTypeId
        {
            get; set;
        } = AddressTypeId;

        /// <summary>
        /// In the parameterless path both dates are stamped with one DateTime.Now call each, so
        /// their Kind is Local and they can differ by a tick; through the positional path they stay
        /// at DateTime.MinValue until set.
        /// </summary>
        [Description("Creation date")]
        public DateTime CreationDate
        {
            get; set;
        } = CreationDate;

        [Description("Modification date")]
        public DateTime ModificationDate
        {
            get; set;
        } = ModificationDate;

        [Description("Creation user ID")]
        public int CreationUserId
        {
            get; set;
        } = CreationUserId;

        [Description("Modification user ID")]
        public int ModificationUserId
        {
            get; set;
        } = ModificationUserId;
    }
}
