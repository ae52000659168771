namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// The macro type that CamBuilder.getExportBarsData filters the nesting macros on. Nothing in the tree shows their names: each constant is named after itself (chosen).
    /// </summary>
    internal static class MacroDataTable
    {
        public const string NestingMacro = "NestingMacro";
    }
}
