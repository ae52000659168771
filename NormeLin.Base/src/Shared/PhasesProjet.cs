namespace NormeLin.Base.Shared
{
    /// <summary>
    /// The current phase of a project, stored as its number.
    /// </summary>
    public enum PhasesProjet
    {
        /// <summary>No phase yet: the phase a new project starts in.</summary>
        Vide
    }
}
