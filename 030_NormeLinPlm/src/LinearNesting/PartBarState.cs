namespace NormeLin.Plm.LinearNesting
{
    public enum PartBarState
    {
        /// <summary>
        /// No is 0 and is the default.
        /// </summary>
        No,
        T,
        GroupMacro,
    }
}
