namespace ValvoNia.Base
{
    /// <summary>
    /// Names of the parts of the program that log lines come from.
    /// </summary>
    public static class LogClass
    {
        public const string Main = "Main";

        public const string FTP = "FTP";

        public const string HTTP = "HTTP";
    }
}
