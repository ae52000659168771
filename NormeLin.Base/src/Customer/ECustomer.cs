namespace NormeLin.Base.Customer
{
    /// <summary>
    /// Column names of the customer table, as Customer_Table reads them (the same names it writes as
    /// literals in its commands).
    /// </summary>
    public static class ECustomer
    {
        public const string CLI_UID = "CLI_UID";
        public const string CLI_NAME = "CLI_NAME";
        public const string CLI_ADD1 = "CLI_ADD1";
        public const string CLI_ADD2 = "CLI_ADD2";
        public const string CLI_ADD3 = "CLI_ADD3";
        public const string CLI_POSTAL = "CLI_POSTAL";
        public const string CLI_CITY = "CLI_CITY";
        public const string CLI_COUNTRY = "CLI_COUNTRY";
        public const string CLI_EMAIL = "CLI_EMAIL";
        public const string CLI_REV = "CLI_REV";
        public const string CLI_CREA = "CLI_CREA";
        public const string CLI_MODIF = "CLI_MODIF";
    }
}
