namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// None is the zero default.
    /// </summary>
    public enum ToolProperty
    {
        [Attributes.TradKeyWord("Aucun")]
        None = 0,
        [Attributes.TradKeyWord("Helicoidal")]
        Helical = 1,
        [Attributes.TradKeyWord("Evasement")]
        Flare = 2
    }
}
