namespace NormeLin
{
    /// <summary>
    /// Names of the typed data set's tables and relations of another version (in no part).
    /// ElnoRa.Data.Alridex's TaskItemRowTaskItem reads a task item's resource row through the
    /// relation named here; no data set here adds it, so that read finds no parent row.
    /// </summary>
    public static class tbl
    {
        public static class TASK_ITEM_INFORMATION_k
        {
            /// <summary>The task item / resource relation (name chosen).</summary>
            public const string RESOURCE_RELATION = "TASK_ITEM_RESOURCE";
        }
    }
}
