using System;

namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// These are flags, so each differing field adds its bit, e.g. Length | Material = 5. A new
    /// member needs the next power of two, 512.
    /// </summary>
    [Flags]
    public enum PartProcessedSyncMissmatchStatus
    {
        None = 0,
        Length = 1,
        Width = 2,
        Material = 4,
        Profil = 8,
        Description = 16,
        Comment1 = 32,
        Comment2 = 64,
        Comment3 = 128,
        Comment4 = 256,
        // The names Jalvavel.Processes.Plm's part synchronisation (082 SynchPart) gives no mismatch, as None.
        NO_MISMATCH = None,
        NoMissmatch = None,
    }
}
