namespace ValvoNia.Cad.Import
{
    /// <summary>
    /// Warning is 0 and is the default level.
    /// </summary>
    public enum CadImportErrorLevel
    {
        Warning,
        Error,
        // Other-version level that 116's STEP import screen tells apart; a value of its own (chosen).
        Critical = 2,
        // Other-version level (so spelt) that 116's DXF import link and screen skip parts on; own value.
        CritictalError = 3 // chosen
    }
}
