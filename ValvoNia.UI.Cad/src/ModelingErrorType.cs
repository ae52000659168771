/*
 * Names the outcomes of a modeling run, each tagged with a TradKeyWord text; None, the zero value,
 * stands for no error, and the other four name distinct failures.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.UI.Cad
{
    public enum ModelingErrorType
    {
        [TradKeyWord("Aucune erreur")]
        None,
        [TradKeyWord("Erreur objet graphique vide")]
        EmptyGraphics,
        [TradKeyWord("Erreur modelisation 3D")]
        ModelingError,
        [TradKeyWord("Modelisation annulee")]
        ModelingCancelled,
        [TradKeyWord("Erreur objet graphique invalide")]
        InvalidGraphics,
    }
}
