namespace NormeLin.Plm.WsMacro
{
    /// <summary>
    /// Names of the query parameters of the macro views, spelled as their query text names them
    /// (AND C.COMPANY_ID = @COMPANY_ID).
    /// </summary>
    internal static class DbParam
    {
        public const string COMPANY_ID = "@COMPANY_ID";
    }
}
