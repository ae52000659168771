namespace NormeLin.Base.ToolMill
{
    /// <summary>
    /// Written here: no part held it. The flag ToolMill_Row gives a new row's ExistInFile and
    /// ExistInDatabase; the milling screen (053 FormMillingManager) writes "0" for a tool not found
    /// and "2" for one found.
    /// </summary>
    internal static class Param
    {
        public const string FALSE = "0";
    }
}
