namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Assembly is the zero default.
    /// </summary>
    public enum TransmittalEntityType
    {
        [Attributes.TradKeyWord("Assemblage")]
        Assembly = 0,
        [Attributes.TradKeyWord("Piece")]
        Part = 1,
    }
}
