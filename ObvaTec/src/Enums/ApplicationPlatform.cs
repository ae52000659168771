namespace ObvaTec.Enums;

/// <summary>
/// Platform / deployment target of a client application.
/// </summary>
public enum ApplicationPlatform
{
    /// <summary>
    /// Unknown is zero, so it is the value of an uninitialized field.
    /// </summary>
    Unknown,
    Web,
    Mobile,
    Desktop,
    Api,
    IoT,
    Cloud,
    Test,
    Other
}
