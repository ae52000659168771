namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Zero means no comparison; the other values go from the broadest level to the narrowest.
    /// </summary>
    public enum ProjectCompareMode
    {
        None = 0,
        Project = 1,
        Drawing = 2,
        Assembly = 3,
        // Other-version mode that 082's PartImportProcess imports with; own value (chosen).
        Colorisation = 4,
    }
}
