/*
 * Export file layouts: one shared file, one file per part, or a user file, each tagged with a
 * translation keyword.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Elrarel.Export {

    public enum ElrarelFileExport {
        [TradKeyWord("Un fichier (ELRAREL.DAT)")]
        OneFile,
        [TradKeyWord("Un fichier par piece")]
        OneFilePerPart,
        [TradKeyWord("Fichier utilisateur")]
        UserFile
    }
}
