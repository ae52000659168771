/*
 * Five sources for a project description, from file name to description. ByFileName is zero and
 * the default.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc {
    public enum ProjectDescriptionOption {
        [TradKeyWord("Nom du fichier")]
        ByFileName,
        [TradKeyWord("Nom")]
        ByName,
        [TradKeyWord("Site")]
        BySite,
        [TradKeyWord("Propriete")]
        ByProperty,
        [TradKeyWord("Description")]
        ByDescription
    }
}
