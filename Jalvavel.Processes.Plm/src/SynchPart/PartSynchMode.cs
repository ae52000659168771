namespace Jalvavel.Processes.Plm.SynchPart
{
    /// <summary>
    /// Scope of part synchronisation: the whole project or a single fabjob.
    /// </summary>
    public enum PartSynchMode
    {
        Project,
        Fabjob,
        // Other-version mode the affair screen's part synchronisation names; own value (chosen).
        Standard = 2
    }
}
