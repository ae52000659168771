namespace Jalvavel.Btrieve
{
    /// <summary>
    /// Names of the data files, joined with BaseTable.ExtDat.
    /// </summary>
    public static class Global
    {
        public const string NameOfPREVEXP = "PREVEXP";
    }
}
