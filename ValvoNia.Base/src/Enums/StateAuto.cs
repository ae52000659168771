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
        Yes,
        // Other-version members that NormeLin.Plm's LinearNesting and LinearAuto pieces name; own values (chosen).
        None = 3,
        Forced = 4,
        Response = 5,
        // Other-version member that 141's PartCommonCutPicker falls back to (no state picked); own value (chosen).
        Null = 6
    }
}
