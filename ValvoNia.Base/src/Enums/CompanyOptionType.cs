namespace ValvoNia.Base.Enums;

/// <summary>
/// Bit flags that can be combined; each option takes one power of two.
/// </summary>
public enum CompanyOptionType
{
    None = 0,
    AutoMark = 1,
    WeldSymbol = 2,
    Scribing = 4,
    Leadcut = 8,
    ShopDrawing = 16,
    ErectionMark = 32,
    Drafter = 64,
    Dimensioning = 128,
    ProbingAssignment = 256,
    CuttingZone = 512,
    RotationPriority=1024,
    Layout=2048,
    Tooling=4096,
    // The names 082's company mapper (another version) gives the same options (the same CPY_*_OPT columns).
    AutomaticMark = AutoMark,
    LeadCuts = Leadcut,
    PositionMark = ErectionMark,
    Probing = ProbingAssignment,
    /// <summary>
    /// All sets every option bit from 1 to 4096, which gives 8191. A new option must be added here
    /// as well.
    /// </summary>
    All = ShopDrawing | ErectionMark | Drafter | Dimensioning | Scribing | AutoMark | Leadcut |
        WeldSymbol | RotationPriority | ProbingAssignment | CuttingZone | Layout | Tooling
}
