namespace ElnoRa.Enums
{
    /// <summary>
    /// How many sectors are selected; the explicit values stay fixed even if members are reordered.
    /// </summary>
    public enum SectorValue
    {
        Undefined = -1,
        None = 0,
        All = 1,
        One = 2,
        Several = 3,
        Demande = 4,
        // Other-version member that ElnoRa.Data's material/thickness grid (111 DgvMatCodThk) copies only into an empty cell; own value (chosen).
        Default = 5
    }
}
