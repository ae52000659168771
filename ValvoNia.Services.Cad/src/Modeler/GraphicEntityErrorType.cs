/*
 * Classifies a graphic entity's outcome: no error, missing or invalid input data, or empty,
 * invalid, incomplete, 3D-modelling or profile failures.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Services.Cad.Modeler
{
    public enum GraphicEntityErrorType
    {
        /// <summary>
        /// Each member's attribute carries a French text for that error.
        /// </summary>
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
