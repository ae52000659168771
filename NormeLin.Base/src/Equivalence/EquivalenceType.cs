namespace NormeLin.Base.Equivalence
{
    /// <summary>
    /// Represente le type d'equivalence souhaite.
    /// </summary>
    public enum EquivalenceType
    {
        /// <summary>
        /// Starts at 1, so the default value 0 is not a valid type.
        /// </summary>
        Material = 1,
        Profile = 2
    }
}
