namespace NormeLin.Base.Profile
{
    public enum ProfileAutoState
    {
        /// <summary>
        /// AlreadyExist is zero and is the default state.
        /// </summary>
        AlreadyExist = 0,
        Creation = 1,
        UseSimilarOne = 2,
        /// <summary>
        /// Another version's name for Creation (a new profile row was made), read by 111's DBSearchTextBox.
        /// </summary>
        Created = Creation,
        /// <summary>
        /// Another version's state that no member here means (read by 111's DBSearchTextBox, which then raises
        /// ProfileAutoCreate); value 3 is chosen, and this version's CreeProfileAutoSiNecessaire never returns it.
        /// </summary>
        Aborted = 3
    }
}
