using ValvoNia.Base.Attributes;

namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// Entities on the PLM side. The TradKeyWord attribute gives each one a translation key.
    /// </summary>
    public enum PlmEntity
    {
        [TradKeyWord("Undefined")]
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined,

        /// <summary>
        /// Keys are French words and differ from the English member names.
        /// </summary>
        [TradKeyWord("Contrat")]
        /// <summary>
        /// Contrat
        /// </summary>
        Contract,

        [TradKeyWord("Affaire")]
        /// <summary>
        /// Affaire
        /// </summary>
        Project,

        [TradKeyWord("Plan")]
        /// <summary>
        /// Plan
        /// </summary>
        Drawing,

        [TradKeyWord("Assemblage")]
        /// <summary>
        /// Assemblage
        /// </summary>
        Assembly,

        [TradKeyWord("Piece")]
        /// <summary>
        /// Piece
        /// </summary>
        Part
    }
}
