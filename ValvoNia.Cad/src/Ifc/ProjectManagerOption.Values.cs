/*
 * Two ways to pick a project manager, each with a TradKeyWord string.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc {
    public enum ProjectManagerOption {
        [TradKeyWord("Entite IFC")]
        ByIfcEntity,
        [TradKeyWord("Propriete")]
        ByProperty
    }
}
