namespace NormeLin.Lib.Validators
{
    /// <summary>
    /// Written here: no part held it. The column lengths that the shared validators (004's address validator) check,
    /// as 137's Address table gives them (ADR_ZIP 15, ADR_TEL/ADR_FAX 31, ADR_CNT 31).
    /// </summary>
    public static class ValidationValues
    {
        public const int ZipCodeLenght = 15;

        public const int PhoneNumberLenght = 31;

        public const int MailMenNameLength = 31;
    }
}
