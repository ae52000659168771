namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// Cnc pilotting software
    /// </summary>
    public enum WorkstationCnc
    {
        /// <summary>
        /// Undefined is -1, so a default value reads Fanuc (0) rather than Undefined.
        /// </summary>
        Undefined = -1,
        Fanuc = 0,
        Fenice = 1,
        Arianna = 2,
        Minosse = 3,
        Pegaso = 4,
        Rensaren = 5,
        XBlade = 6
    }
}
