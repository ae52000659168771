namespace NormeLin.Plm
{
    /// <summary>
    /// Names of the standard columns (user name, creation and modification dates) that tables
    /// hand to CreateStandardColumn; spelled as the tables of this part name them (DATEC, DATEM).
    /// </summary>
    public static class BaseColumn_Column
    {
        public const string NAME = "NAME";
        public const string DATEC = "DATEC";
        public const string DATEM = "DATEM";
    }
}
