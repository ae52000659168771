using ValvoNia.Base.Attributes;

namespace ValvoNia.Base.Enums;

/// <summary>
/// Forms of address, each carrying a TradKeyWord abbreviation; Undefined uses a plain dash.
/// </summary>
public enum Civility
{
    [TradKeyWord("-")]
    Undefined = 0,

    [TradKeyWord("Mlle")]
    Miss = 1,

    [TradKeyWord("Mme")]
    Madam = 2,

    [TradKeyWord("M.")]
    Mister = 3
}
