namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen.
    /// <summary>
    /// Kind of a machine text (R_MESSAGE_ alarms, R_NOTIFICATION_ messages, anything else).
    /// </summary>
    public enum MachineTranslationType
    {
        Other,
        Alarm,
        Message,
    }
}
