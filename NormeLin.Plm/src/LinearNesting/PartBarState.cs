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
        // Other-version member: the bars without T management whose times 082's MinosseTimeCalculator computes; own value (chosen).
        None = 3,
    }
}
