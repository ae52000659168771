namespace ValvoNia.Base
{
    /// <summary>
    /// Names that the NormeLin.Base factories pass to their queries. Chosen values (no part holds the originals):
    /// IdParam and IdListParam go to GetSPById/GetSPByIds as the id field (NormeLin adds the "@" itself);
    /// NesIdParam goes to AddIntParameter as a parameter name.
    /// </summary>
    public static class CSharpExtensions
    {
        public const string IdParam = "ID";
        public const string IdListParam = "IDS";
        public const string NesIdParam = "@NES_ID";
    }
}
