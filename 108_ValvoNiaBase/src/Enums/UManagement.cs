namespace ValvoNia.Base.Enums
{
    using ValvoNia.Base.Attributes;

    /// <summary>
    /// FlangeDown is the zero default.
    /// </summary>
    public enum UManagement
    {
        [TradKeyWord("Ailes en bas")]
        FlangeDown = 0,
        [TradKeyWord("Ailes en haut")]
        FlangeUp = 1
    }
}
