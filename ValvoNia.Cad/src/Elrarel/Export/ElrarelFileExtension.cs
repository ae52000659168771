/*
 * Export file extension choice: a Dat file by default, or a custom one, each keyword-tagged.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Elrarel.Export {
    public enum ElrarelFileExtension {

        [TradKeyWord("Fichier Dat")]
        DatFile,

        [TradKeyWord("Personnalise")]
        CustomFile
    }
}
