namespace ValvoNia.Base
{
    /// <summary>
    /// Database table names shared by the table classes (callers alias it as T); each constant holds its own name.
    /// </summary>
    public static class DbTablesConst
    {
        public const string LinkDirection = "LinkDirection";
        public const string WsLink = "WsLink";
        public const string WsPlateGap = "WsPlateGap";
    }
}
