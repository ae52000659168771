/*
 * Kinds of graphic entity error, each tagged with a TradKeyWord string; values are implicit, so
 * None is 0 and the default, and PartialGraphics is 7.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Processes.Plm
{
    public enum GraphicEntityErrorType
    {
        [TradKeyWord("Aucune erreur")]
        None,
        [TradKeyWord("Pas de donnee disponible")]
        NoData,
        [TradKeyWord("Donnees invalides")]
        InvalidData,
        [TradKeyWord("Erreur objet graphique vide")]
        EmptyGraphics,
        [TradKeyWord("Erreur objet graphique invalide")]
        InvalidGraphics,
        [TradKeyWord("Erreur modelisation 3D")]
        ModellingError,
        [TradKeyWord("Erreur profil")]
        ProfileError,
        [TradKeyWord("Erreur objet graphique incomplet")]
        PartialGraphics
    }
}
