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
        /// <summary>Entity types of another version that NormeLin.Plm's Blueprint_Factory names; no part gives their values.</summary>
        Drawing = 2,
        Company = 3,
        // Entity types of another version that NormeLin.Plm's TransmittalAction_Factory joins; own values (chosen).
        Marking = 4,
        Document = 5,
        // The unset type that 053's transmittal builder (FormTransmittalBuilderManager) resets its type filter to while a transmittal has no action; own value (chosen).
        Nothing = 6,
    }
}
