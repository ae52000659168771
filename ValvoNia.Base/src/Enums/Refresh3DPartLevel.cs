namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// The levels run from the broadest scope to the narrowest, with Import added after them at 6.
    /// </summary>
    public enum Refresh3DPartLevel
    {
        Application = 0,
        Contract = 1,
        Project = 2,
        Drawing = 3,
        Assembly = 4,
        Part = 5,
        Import = 6,
        // Other-version levels that Jalvavel.Processes.Plm's Refresh3D (082) and the 3D refresh service (068) name; own values at the end (chosen).
        ImportedAssemblies = 7,
        NonReleased = 8
    }
}
