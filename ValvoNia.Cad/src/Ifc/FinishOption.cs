/*
 * Two ways to pick a finish, each with a TradKeyWord string.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc {
    public enum FinishOption {
        [TradKeyWord("Entite IFC")]
        ByIfcEntity,
        /// <summary>
        /// Pinned to 2, so the integer 1 names no member of this enum.
        /// </summary>
        [TradKeyWord("Propriete")]
        ByProperty=2
    }
}
