namespace Jalvavel.Interfaces.Plm.Kiss.Common
{
    /// <summary>
    /// The KISS file check's messages for its material (A) and address lines, read by their names from the Kiss Common
    /// Resources resource, whose .resx did not come with the commit: a read fails until it is there (as 082's
    /// PartActionTraductions). Only an invalid material or address line reads one.
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Interfaces.Plm.Kiss.Common.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string AbmWithoutSequence => ResourceManager.GetString("AbmWithoutSequence", Culture);

        internal static string AbmWithoutSequenceAbm => ResourceManager.GetString("AbmWithoutSequenceAbm", Culture);

        internal static string CodeCannotBeNull => ResourceManager.GetString("CodeCannotBeNull", Culture);

        internal static string CodeDontMatchFormat => ResourceManager.GetString("CodeDontMatchFormat", Culture);

        internal static string ContactDontMatchFormat => ResourceManager.GetString("ContactDontMatchFormat", Culture);

        internal static string DescriptionDontMatchFormat => ResourceManager.GetString("DescriptionDontMatchFormat", Culture);

        internal static string EMailAddressDontMatchFormat => ResourceManager.GetString("EMailAddressDontMatchFormat", Culture);

        internal static string FaxNumberDontMatchFormat => ResourceManager.GetString("FaxNumberDontMatchFormat", Culture);

        internal static string MailingAddressDontMatchFormat => ResourceManager.GetString("MailingAddressDontMatchFormat", Culture);

        internal static string MailingCityDontMatchFormat => ResourceManager.GetString("MailingCityDontMatchFormat", Culture);

        internal static string MailingCountryDontMatchFormat => ResourceManager.GetString("MailingCountryDontMatchFormat", Culture);

        internal static string MailingPostalCodeDontMatchFormat => ResourceManager.GetString("MailingPostalCodeDontMatchFormat", Culture);

        internal static string MailingStateProvinceDontMatchFormat => ResourceManager.GetString("MailingStateProvinceDontMatchFormat", Culture);

        internal static string NameDontMatchFormat => ResourceManager.GetString("NameDontMatchFormat", Culture);

        internal static string PagerNumberDontMatchFormat => ResourceManager.GetString("PagerNumberDontMatchFormat", Culture);

        internal static string PhoneNumberDontMatchFormat => ResourceManager.GetString("PhoneNumberDontMatchFormat", Culture);

        internal static string SeveralAbmBelongsToSameSequence => ResourceManager.GetString("SeveralAbmBelongsToSameSequence", Culture);

        internal static string SeveralAddressHaveSameDescription => ResourceManager.GetString("SeveralAddressHaveSameDescription", Culture);

        internal static string ShippingAddressDontMatchFormat => ResourceManager.GetString("ShippingAddressDontMatchFormat", Culture);

        internal static string ShippingCityDontMatchFormat => ResourceManager.GetString("ShippingCityDontMatchFormat", Culture);

        internal static string ShippingCountryDontMatchFormat => ResourceManager.GetString("ShippingCountryDontMatchFormat", Culture);

        internal static string ShippingPostalCodeDontMatchFormat => ResourceManager.GetString("ShippingPostalCodeDontMatchFormat", Culture);

        internal static string ShippingStateProvinceDontMatchFormat => ResourceManager.GetString("ShippingStateProvinceDontMatchFormat", Culture);
    }
}
