using ValvoNia.Base;
using ValvoNia.Base.Attributes;

namespace Jalvavel.Graphics
{
    /// <summary>
    /// Each member carries a TradKeyWord label used as a translatable display text. The numeric
    /// values are explicit, so keep them stable when adding members.
    /// </summary>
    public enum EntityErrorType
    {
        /// <summary>
        /// None is zero, so a default EntityErrorType means no error.
        /// </summary>
        [TradKeyWord("Aucune erreur")]
        None = 0,
        [TradKeyWord("Erreur objet graphique vide")]
        EmptyGraphics = 1,
        [TradKeyWord("Erreur dimensions incorrectes")]
        InvalidDimensions = 2,
        [TradKeyWord("Erreur profil inconnu ou non gere")]
        ProfileNotManaged = 3,
        [TradKeyWord("Erreur conversion CAM")]
        CamConversionError = 4,
        [TradKeyWord("Modelisation annulee")]
        ModelingCancelled = 5,
        [TradKeyWord("Erreur modelisation 3D")]
        ModelingError = 6,
        [TradKeyWord("Erreur operation booleenne")]
        BooleanOperation = 7,
        [TradKeyWord("Erreur calcul maillage")]
        MeshConversion = 8,
        [TradKeyWord("Erreur objet graphique incomplet")]
        PartialGraphics = 9,
        [TradKeyWord("Erreur objet graphique contient des erreurs")]
        PartError = 10,
        [TradKeyWord("Erreur objet graphique invalide")]
        InvalidGraphics = 11,
        [TradKeyWord("Fichier introuvable")]
        CADFileNotFound = 12,
        [TradKeyWord("Fichier invalide")]
        InvalidCADFile = 13,
        /// <summary>
        /// Value 14 is not used; InvalidGeometry is 15. Reusing 14 would give a new meaning to any
        /// number stored or compared as 14.
        /// </summary>
        [TradKeyWord("Geometrie invalide")]
        InvalidGeometry = 15,
        [TradKeyWord("Erreur affichage deformation 3D")]
        DeformationError = 16,
        [TradKeyWord("Erreur analyse entite")]
        AnalysisError = 17,
        [TradKeyWord("Erreur cotation")]
        DimensioningError = 18,
        [TradKeyWord("Pas de dessin 3D pour cette Macro")]
        MacroException = 19,
        // Other-version members that ValvoNia.Services.Cad (055, ProcessSolid) reads as usable geometry; values of their own.
        EndValuesTheSame = 20,
        WrongProfileLength = 21
    }
}
