namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Unknow is 0; the rest follow as 1 to 3.
    /// </summary>
    public enum WsItemStatus
    {
        Unknow=0,
        Connected,
        Alarm,
        Error,
        // The check states ElnoRa's ImageZone shows (another version); values of their own.
        Checked = 4,
        UnChecked = 5,
        NotChecked = 6,
        // Other-version member: the running machine that 141's workstation tile shows (with the alarm dot when it has an alarm text); own value (chosen).
        Running = 7,
        // Other-version members that 082's WorkstationMonitorReader sets (own values).
        Started = 8, // chosen
        Online = 9, // chosen
        Offline = 10, // chosen
        UnDefined = 11, // chosen
        // Other-version member 082's CutliteSupervisorReader sets on a station that does not answer (own value).
        DisconnectedWithNoError = 12, // chosen
    }
}
