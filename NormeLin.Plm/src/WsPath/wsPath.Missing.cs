namespace NormeLin.Plm.WsPath
{
    /// <summary>
    /// Written (in no part): the path-table filters that 082's NewProductionTreeHelper selects a workstation's paths with.
    /// </summary>
    public static class wsPath
    {
        public static class Query
        {
            /// <summary>
            /// The paths that start or end at a workstation: the caller formats it with the workstation id twice
            /// (its comment: "so it can match either end of a path"). Chosen.
            /// </summary>
            public const string ID = "WS1_ID = {0} OR WS2_ID = {1}";
        }
    }
}
