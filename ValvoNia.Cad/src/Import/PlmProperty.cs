/*
 * PLM property kinds with TradKeyWord strings on the first eleven. Values are implicit from 0 to
 * 10, then set explicitly from 11 to 21.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Import
{
    public enum PlmProperty
    {
        [TradKeyWord("Indefini")]
        Undefined,
        [TradKeyWord("Nom")]
        Name,
        [TradKeyWord("Description")]
        Description,
        [TradKeyWord("Commentaire 1")]
        Comment1,
        [TradKeyWord("Commentaire 2")]
        Comment2,
        [TradKeyWord("Commentaire 3")]
        Comment3,
        [TradKeyWord("Commentaire 4")]
        Comment4,
        [TradKeyWord("Nuance")]
        Material,
        [TradKeyWord("Peinture")]
        Painting,
        [TradKeyWord("Traitement")]
        Treatment,
        /// <summary>
        /// This is the last implicit member, with value 10. A member inserted above it would push
        /// it to 11, where it would silently share a value with GUID, because C# allows duplicate
        /// enum values.
        /// </summary>
        [TradKeyWord("Piece maitre")]
        MasterPart,
        // Other-version properties that 116's STEP import lists in its user-property choices (PlmPropertyComboBoxDataCollection); no part gives their values: chosen.
        GUID = 11,
        /// <summary>
        /// Values from here on are set explicitly one by one, so adding a member needs its own
        /// unused number.
        /// </summary>
        Designation = 12,
        OrdinalIndex = 13,
        TextContent = 14,
        Anchoring = 15,
        IntermediatePosType = 16,
        IntermediatePosRef = 17,
        Length = 18,
        RefSideOffset = 19,
        TriggerTextBeforeName = 20,
        TriggerTliOverlapType = 21
    }
}
