namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// None is the default value zero, so an unset field reads as None.
    /// </summary>
    public enum StockLevelDataType
    {
        None,

        /// <summary>
        /// Cumul des mvt du stock dont l'origine est différente d'un
        /// bon de livraison en cours
        /// </summary>
        InitialQuantity,

        /// <summary>
        /// Cumul des mvt du stock des type BDL/RFA qui ne font pas l'objet
        /// d'un BRA en cours
        /// </summary>
        ToBeDelivered,

        /// <summary>
        /// Cumul des mvt du stock des type BDL/RFA qui font l'objet
        /// d'un BRA en cours
        /// </summary>
        Booked,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        CurrentStock = 4,
        QuantityToBeDelivered = 5,
        QuantityBooked = 6
    }
}
