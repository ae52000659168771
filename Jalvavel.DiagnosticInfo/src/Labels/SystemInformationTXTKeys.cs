namespace Jalvavel.DiagnosticInfo
{
    /// <summary>
    /// Labels (and keys) of the system tab; texts chosen here, in the French of the form.
    /// </summary>
    public static class SystemInformationTXTKeys
    {
        public const string SYSTEM_INFO_HEADER = "Informations sur le système";
        public const string UNIVERSAL_PRODUCT_CODE = "Numéro de série";
        public const string PRODUCT_NAME = "Nom du produit";
        public const string UBR = "Version";
        public const string EDITION = "Édition";
        public const string DATE_INSTALLED = "Date d'installation";
    }
}
