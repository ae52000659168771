/*
 * Status of a 3D cutting file, and each member carries a TradKeyWord attribute string; Undefined
 * is -1, so Default is 0, EntryFileAvailable 1, ATDFileAvailable 2 and OutputFileAvailable 3.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;

namespace ElnoRa.Enums
{
    public enum Cutting3DFileStatus
    {
        [TradKeyWord("INCONNU")]
        Undefined = -1,

        [TradKeyWord("FICHIER NON TROUVE")]
        Default,

        [TradKeyWord("FICHIER GENERE")]
        EntryFileAvailable,

        [TradKeyWord("FICHIER GENERE - ATD")]
        ATDFileAvailable,

        [TradKeyWord("FICHIERS VALIDES")]
        OutputFileAvailable
    }
}
