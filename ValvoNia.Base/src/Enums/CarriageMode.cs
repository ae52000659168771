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
        Airway,
        // Other-version member that 053's carriage screen (FormCarriageManager) reads a vehicle class's mode with when it is unset:
        // the carriage's vehicles tab is hidden then; own value (chosen), left out of the vehicle-class screen's mode list.
        Unknown = -1
    }
}
