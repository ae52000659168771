using System;

namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Road is 0, so it cannot be tested as a bit with HasFlag.
    /// </summary>
    [Flags]
    public enum CarriageMode
    {
        Road,
        Railway,
        River,
        Seaway,
        Airway
    }
}
