using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Import
{
    /// <summary>
    /// Undefined is 0. The levels after it run in containment order from project to part.
    /// </summary>
    public enum PlmEntity
    {
        [TradKeyWord("Undefined")]
        Undefined,
        [TradKeyWord("Affaire")]
        Project,
        [TradKeyWord("Plan")]
        Drawing,
        [TradKeyWord("Assemblage")]
        Assembly,
        [TradKeyWord("Piece")]
        Part,
        // Other-version entities that 116's STEP import lists in its user-property choices (PlmPropertyComboBoxDataCollection); no part gives their values: chosen.
        None = 5,
        PLMProjectJobTechOverviewDesignation = 6,
        KBLPostProcessorGCode = 7,
        TechFunctionTLI = 8,
        KBLProcessOperation = 9
    }
}
