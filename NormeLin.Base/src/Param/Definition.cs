namespace NormeLin.Base.Param
{
    /// <summary>
    /// The names of settings read through Param_Factory. The class did not come with the commit; written from its caller
    /// (156's BackendServiceBase reads the back-end service's address under BackendUrlSp). The setting's name is the
    /// member's own (chosen).
    /// </summary>
    public static partial class Definition
    {
        public const string BackendUrlSp = "BackendUrlSp";
    }
}
