namespace NormeLin.Plm.LinearNesting
{
    public enum LocationType
    {
        /// <summary>
        /// ListPosition is 0 and is the default.
        /// </summary>
        ListPosition,
        BarPosition,
        // Other-version member that LinearNestingList names; own value (chosen).
        Normal = 2
    }
}
