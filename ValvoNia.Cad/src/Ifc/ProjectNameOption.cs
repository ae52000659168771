/*
 * Four sources for a project name. ByFileName is zero, so it is the default.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc {
    public enum ProjectNameOption {
        [TradKeyWord("Nom du fichier")]
        ByFileName,
        [TradKeyWord("Nom")]
        ByName,
        [TradKeyWord("Site")]
        BySite,
        [TradKeyWord("Propriete")]
        ByProperty
    }
}
