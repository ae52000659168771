namespace ObvaTec.Enums;

/// <summary>
/// Defines the possible keys you can use.
/// </summary>
public enum KeyType
{
    /// <summary>
    /// Unknown is zero, so an unset key type never matches a real key.
    /// </summary>
    Unknown,
    Sentinel_HL,
    Sentinel_SL,
    Sentinel_CL
}
