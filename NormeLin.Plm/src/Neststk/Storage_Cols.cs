namespace NormeLin.Plm.Neststk
{
    // Column names of the storage/profile data the nesting stock rows read; each constant is the column of its own name.
    internal static class Storage_Cols
    {
        public const string PRF_CAT = "PRF_CAT";
    }
}
