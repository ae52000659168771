/*
 * Material type choices. NoType is zero and so the default.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc {
    public enum MaterialTypeOption {
        [TradKeyWord("Aucun")]
        NoType,
        [TradKeyWord("Nom")]
        ByName,
        /// <summary>
        /// The explicit 2 equals what the implicit count would give, since ByName is 1.
        /// </summary>
        [TradKeyWord("Propriete")]
        ByProperty = 2
    }
}
