using ValvoNia.Base.Attributes;

namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// Entity complies with Tekla API. Remain up-to-date as we extend user interface.
    /// </summary>
    public enum TeklaEntity
    {
        /// <summary>
        /// Tekla-side entities that PLM entities can be paired with.
        /// </summary>
        [TradKeyWord("Undefined")]
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined,

        /// <summary>
        /// Its key differs from the one on PlmEntity.Project.
        /// </summary>
        [TradKeyWord("Projet")]
        /// <summary>
        /// Project
        /// </summary>
        Project,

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
