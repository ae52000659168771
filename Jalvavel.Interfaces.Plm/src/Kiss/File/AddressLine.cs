/*
 * Parses an address line of seventeen fixed fields (description, name, mailing and shipping
 * address parts, phone, fax, pager, e-mail and contact) and validates it against the rest of the
 * file. The constructor reads the fields in layout order. Check compares each field with its
 * maximum length, turns the description text into an AddressDescription value, and reports this
 * address if one already on the file's Addresses list carries the same description, unless that
 * description is Other. Every problem is passed to SetInvalidFile together with the line id and a
 * resource message.
 */
using Jalvavel.Interfaces.Plm.Kiss.Common;
using System;

namespace Jalvavel.Interfaces.Plm.Kiss.File
{
    using Resources = Jalvavel.Interfaces.Plm.Kiss.Common.Resources;
    /* Format : Fields      : X : Length :
       'A'    :             :   : 1      : Tag id
              : Description :   : 10     : Description
              : Name        :   : 40     : Name
              : MLAddress   :   : 40     : Mailing company Address
              : MLCity      :   : 20     : Mailing company Address
              : MLST. Prov. :   : 2      : Mailing company Address
              : MLCountry   :   : 20     : Mailing company Address
              : MLPS Code   :   : 10     : Mailing company Address
              : SHAddress   :   : 40     : Shipping company Address
              : SHCity      :   : 20     : Shipping company Address
              : SHST. Prov. :   : 2      : Shipping company Address
              : SHCountry   :   : 20     : Shipping company Address
              : SHPS Code   :   : 10     : Shipping company Address
              : Phone       :   : 13     : Phone
              : Fax         :   : 13     : Fax
              : Pager       :   : 13     : Pager
              : eMail       :   : 50     : e-Mail Address
              : Contact     :   : 20     : Contact
    */
    class AddressLine : KissFileLine
    {
        #region Properties
        public override FileLineId LineId { get; protected set; }
        public String Description { get; set; }
        /// <summary>
        /// This value is not read from the raw text: it keeps its default until Check derives it
        /// from Description, so the duplicate comparison relies on Check having already run on the
        /// other addresses.
        /// </summary>
        public AddressDescription DescriptionEnum { get; set; }
        public String Name { get; set; }
        public String MailingAddress { get; set; }
        public String MailingCity { get; set; }
        public String MailingStateProvince { get; set; }
        public String MailingCountry { get; set; }
        public String MailingPostalCode { get; set; }
        public String ShippingAddress { get; set; }
        public String ShippingCity { get; set; }
        public String ShippingStateProvince { get; set; }
        public String ShippingCountry { get; set; }
        public String ShippingPostalCode { get; set; }
        public String PhoneNumber { get; set; }
        public String FaxNumber { get; set; }
        public String PagerNumber { get; set; }
        public String EMailAddress { get; set; }
        public String Contact { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// The constructor checks nothing and stores each value as returned; all validation waits
        /// for Check.
        /// </summary>
        public AddressLine(KissFile file, String rawData) : base(file, rawData)
        {
            LineId = FileLineId.A;
            IsMandatory = false;
            // Each call takes the next field, so the assignments must stay in the order of the
            // layout; adding a field means inserting a call at its position.
            Int32 indexField = 1;
            Description = GetLineValue(indexField++);
            Name = GetLineValue(indexField++);
            MailingAddress = GetLineValue(indexField++);
            MailingCity = GetLineValue(indexField++);
            MailingStateProvince = GetLineValue(indexField++);
            MailingCountry = GetLineValue(indexField++);
            MailingPostalCode = GetLineValue(indexField++);
            ShippingAddress = GetLineValue(indexField++);
            ShippingCity = GetLineValue(indexField++);
            ShippingStateProvince = GetLineValue(indexField++);
            ShippingCountry = GetLineValue(indexField++);
            ShippingPostalCode = GetLineValue(indexField++);
            PhoneNumber = GetLineValue(indexField++);
            FaxNumber = GetLineValue(indexField++);
            PagerNumber = GetLineValue(indexField++);
            EMailAddress = GetLineValue(indexField++);
            Contact = GetLineValue(indexField++);
        }
        #endregion

        #region Methods
        public override void Check()
        {
            // Validation du format
            if (Description?.Length > 10)
                File.SetInvalidFile(LineId, Resources.DescriptionDontMatchFormat, Description);

            // The limits mirror the Length column above. A null field yields a null comparison,
            // which is false, so missing fields pass, and an empty field has length 0 and passes
            // too. A 41-character name is reported here.
            if (Name?.Length > 40)
                File.SetInvalidFile(LineId, Resources.NameDontMatchFormat, Name);

            if (MailingAddress?.Length > 40)
                File.SetInvalidFile(LineId, Resources.MailingAddressDontMatchFormat, MailingAddress);

            if (MailingCity?.Length > 20)
                File.SetInvalidFile(LineId, Resources.MailingCityDontMatchFormat, MailingCity);

            if (MailingStateProvince?.Length > 2)
                File.SetInvalidFile(LineId, Resources.MailingStateProvinceDontMatchFormat, MailingStateProvince);

            if (MailingCountry?.Length > 20)
                File.SetInvalidFile(LineId, Resources.MailingCountryDontMatchFormat, MailingCountry);

            if (MailingPostalCode?.Length > 10)
                File.SetInvalidFile(LineId, Resources.MailingPostalCodeDontMatchFormat, MailingPostalCode);

            if (ShippingAddress?.Length > 40)
                File.SetInvalidFile(LineId, Resources.ShippingAddressDontMatchFormat, ShippingAddress);

            if (ShippingCity?.Length > 20)
                File.SetInvalidFile(LineId, Resources.ShippingCityDontMatchFormat, ShippingCity);

            if (ShippingStateProvince?.Length > 2)
                File.SetInvalidFile(LineId, Resources.ShippingStateProvinceDontMatchFormat, ShippingStateProvince);

            if (ShippingCountry?.Length > 20)
                File.SetInvalidFile(LineId, Resources.ShippingCountryDontMatchFormat, ShippingCountry);

            if (ShippingPostalCode?.Length > 10)
                File.SetInvalidFile(LineId, Resources.ShippingPostalCodeDontMatchFormat, ShippingPostalCode);

            // Phone, fax and pager share the same 13-character limit.
            if (PhoneNumber?.Length > 13)
                File.SetInvalidFile(LineId, Resources.PhoneNumberDontMatchFormat, PhoneNumber);

            if (FaxNumber?.Length > 13)
                File.SetInvalidFile(LineId, Resources.FaxNumberDontMatchFormat, FaxNumber);

            if (PagerNumber?.Length > 13)
                File.SetInvalidFile(LineId, Resources.PagerNumberDontMatchFormat, PagerNumber);

            if (EMailAddress?.Length > 50)
                File.SetInvalidFile(LineId, Resources.EMailAddressDontMatchFormat, EMailAddress);

            if (Contact?.Length > 20)
                File.SetInvalidFile(LineId, Resources.ContactDontMatchFormat, Contact);

            // On met à jour les propriétés manquantes
            try
            {
                // Matching ignores case, so any casing of a member name is accepted. An empty or
                // null description gives Other directly. Text that matches no member, whitespace
                // included, makes Enum.Parse throw, and the catch also falls back to Other, so the
                // description never aborts Check.
                if (!String.IsNullOrEmpty(Description))
                    DescriptionEnum = (AddressDescription)Enum.Parse(typeof(AddressDescription), Description, true);
                else
                    DescriptionEnum = AddressDescription.Other;
            }
            catch { DescriptionEnum = AddressDescription.Other; }

            // Validation des valeurs
            if (File.Addresses?.Count > 0 && DescriptionEnum != AddressDescription.Other)
            {
                // Other is exempt, so several addresses may have an unknown or empty description,
                // while any other value may appear only once. The comparison uses the enum, so
                // descriptions that differ only in case still count as duplicates.
                foreach (AddressLine adr in File.Addresses)
                    if (adr.DescriptionEnum == DescriptionEnum)
                    {
                        // The break reports a duplicate only once, however many earlier addresses
                        // share the description.
                        File.SetInvalidFile(LineId, Resources.SeveralAddressHaveSameDescription);
                        break;
                    }
            }
        }
        #endregion
    }
}
