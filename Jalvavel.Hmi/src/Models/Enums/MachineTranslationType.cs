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
        // Other-version members 082's TradAlrRensarenImportProcess names (status texts left out of the import; the
        // negative kind stored as TWA_I_TYP 0); this version's parser sets neither.
        Status = 3, // chosen
        Negative = 4, // chosen
    }
}
