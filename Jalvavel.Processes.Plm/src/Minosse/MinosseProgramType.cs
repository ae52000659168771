namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// Program dialect; its members match the names in TelsazoProgramType.
    /// </summary>
    public enum MinosseProgramType
    {
        Minosse,
        Pegaso
    }
}
