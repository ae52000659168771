namespace Jalvavel.Btrieve
{
    /// <summary>
    /// Key number of the Unlock call: 0 = every record locked in the zone, -1 = every record of the file.
    /// </summary>
    public enum UnBlockType : sbyte
    {
        ToutRecordZone = 0,
        ToutRecordFichier = -1
    }
}
