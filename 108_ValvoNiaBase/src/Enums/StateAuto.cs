namespace ValvoNia.Base.Enums
{
    using ValvoNia.Base.Attributes;

    /// <summary>
    /// Auto is 0, so an unset value means automatic; No and Yes follow as 1 and 2.
    /// </summary>
    public enum StateAuto
    {
        [TradKeyWord("Automatique")]
        Auto = 0,
        [TradKeyWord("Non")]
        No,
        [TradKeyWord("Oui")]
        Yes
    }
}
