namespace ValvoNia.Cad.Import
{
    /// <summary>
    /// Warning is 0 and is the default level.
    /// </summary>
    public enum CadImportErrorLevel
    {
        Warning,
        Error
    }
}
