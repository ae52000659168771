namespace Jalvavel.Btrieve
{
    /// <summary>
    /// Btrieve operation codes passed as the first argument of BTRCALL (numbers from the Btrieve API).
    /// </summary>
    public enum BTR_OPERATION_CODE : ushort
    {
        Open = 0,
        Close = 1,
        Insert = 2,
        Update = 3,
        DeleteRecord = 4,
        FirstRecord = 12,
        LastRecord = 13,
        NextRecord = 6,
        PreviousRecord = 7,
        Create = 14,
        Stat = 15,
        BeginTransaction = 19,
        EndTransaction = 20,
        AbortTransaction = 21,
        GetPosition = 22,
        GetVersion = 26,
        UnlockRecord = 27,
        Reset = 28
    }
}
