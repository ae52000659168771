namespace NormeLin.Plm.PlateOffcutDir
{
    // The filter pattern HideScraps matches scrap offcuts with; nothing shows its value, so it is named after itself (chosen).
    internal static class NestBarLibraryDesc
    {
        public const string PgScrap_AlwaysSearch = "PgScrap_AlwaysSearch";
    }
}
