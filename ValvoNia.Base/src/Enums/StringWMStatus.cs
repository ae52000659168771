/*
 * Stages in order: Initializing (0), then SendingString (1), then Ended (2).
 */
namespace ValvoNia.Base.Enums
{
    public enum StringWMStatus
    {
        Initializing = 0,
        SendingString,
        Ended,
    }
}
