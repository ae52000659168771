using ObvaTec.Enums;

namespace ObvaTec.Enums;

/// <summary>
/// Represents the provider or vendor of an application.
/// </summary>
public enum ApplicationProvider
{
    /// <summary>
    /// Unknown is zero and is the default, so a provider that was never set reads as Unknown.
    /// </summary>
    Unknown,
    SelbeRel,
    Telsazo,
    Partner,
    Other
}
