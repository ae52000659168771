/*
 * Two ways to pick a material, each with a TradKeyWord string.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc {
    public enum MaterialOption {
        [TradKeyWord("Entite IFC")]
        ByIfcEntity,
        /// <summary>
        /// Pinned to 2, so the integer 1 names no member here.
        /// </summary>
        [TradKeyWord("Propriete")]
        ByProperty = 2
    }
}
