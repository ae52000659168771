namespace Jalvavel.Interfaces.Plm.Kiss.Common
{
    /// <summary>
    /// The KISS file check's messages for its material (A) and address lines, by their names in the Kiss Common
    /// Resources resource, whose .resx did not come with the commit: each its own name in words (chosen), the lengths
    /// those of the checks. Only an invalid material or address line reads one.
    /// </summary>
    internal static class Resources
    {
        internal static string AbmWithoutSequence => "Material line without sequence";

        internal static string AbmWithoutSequenceAbm => "The sequence has no material line";

        internal static string CodeCannotBeNull => "The code cannot be empty";

        internal static string CodeDontMatchFormat => "The code is longer than 16 characters";

        internal static string ContactDontMatchFormat => "The contact is longer than 20 characters";

        internal static string DescriptionDontMatchFormat => "The description is longer than 10 characters";

        internal static string EMailAddressDontMatchFormat => "The e-mail address is longer than 50 characters";

        internal static string FaxNumberDontMatchFormat => "The fax number is longer than 13 characters";

        internal static string MailingAddressDontMatchFormat => "The mailing address is longer than 40 characters";

        internal static string MailingCityDontMatchFormat => "The mailing city is longer than 20 characters";

        internal static string MailingCountryDontMatchFormat => "The mailing country is longer than 20 characters";

        internal static string MailingPostalCodeDontMatchFormat => "The mailing postal code is longer than 10 characters";

        internal static string MailingStateProvinceDontMatchFormat => "The mailing state or province is longer than 2 characters";

        internal static string NameDontMatchFormat => "The name is longer than 40 characters";

        internal static string PagerNumberDontMatchFormat => "The pager number is longer than 13 characters";

        internal static string PhoneNumberDontMatchFormat => "The phone number is longer than 13 characters";

        internal static string SeveralAbmBelongsToSameSequence => "Several material lines belong to the same sequence";

        internal static string SeveralAddressHaveSameDescription => "Several addresses have the same description";

        internal static string ShippingAddressDontMatchFormat => "The shipping address is longer than 40 characters";

        internal static string ShippingCityDontMatchFormat => "The shipping city is longer than 20 characters";

        internal static string ShippingCountryDontMatchFormat => "The shipping country is longer than 20 characters";

        internal static string ShippingPostalCodeDontMatchFormat => "The shipping postal code is longer than 10 characters";

        internal static string ShippingStateProvinceDontMatchFormat => "The shipping state or province is longer than 2 characters";
    }
}
