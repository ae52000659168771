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
        XBlade = 6,
        // Other-version controllers that Jalvavel.Processes.Plm's FeedbackWsDataUpdaterProcess (082) reads from the machine's CNC type text; own values (chosen).
        Erm = 7,
        Ex400l = 8,
        Ex400 = 9,
        Ex300l = 10,
        Ex300 = 11,
        Saw = 12
    }
}
