namespace NormeLin.Plm.Nesting
{
    /// <summary>Column names that Nesting_Factory reads from the nesting rows and readers; each holds its own name.</summary>
    public static class Nesting_Fields
    {
        public const string nst_ID = "nst_ID";
        public const string nesXidMef = "nesXidMef";
    }
}
