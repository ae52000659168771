using System;
using ValvoNia.Base.Attributes;

namespace Jalvavel.Solrozo.Base.Enums
{
    /// <summary>
    /// Résultat de l'export de la fiche
    /// </summary>
    [Serializable]
    public enum ExportPartResult 
    {
        /// <summary>
        /// Tole creee
        /// </summary>
        [TradKeyWord("CREE")]
        Created,

        /// <summary>
        /// Tole modifiee
        /// </summary>
        [TradKeyWord("MODIFIE")]
        Updated,

        /// <summary>
        /// Tole ignoree par ce que deja existante
        /// </summary>
        [TradKeyWord("IGNORE")]
        Ignored,

        /// <summary>
        /// Erreur lors de la creation ou la mise a jour de la tole.
        /// <para>Exception catchee</para>
        /// </summary>
        [TradKeyWord("ENERREUR")]
        Failed,

        /// <summary>
        /// Impossible de trouver la tole
        /// </summary>
        [TradKeyWord("PIECE_NON_TROUVEE")]
        NotFound,

        // The results 186's SolrozoCam drafter also gives a part export (values of their own, chosen): a part it does
        // not send (a complex part, or one whose creation failed) and a tube that the CAM program does not hold.
        HasCam = 5,
        IsTube = 6,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Aborted,
        Success,
        // Other-version members that 053's 3D cutting screen reports (a part without its DSTV child, a bad TEK file); own values (chosen).
        PartWithoutDSTVChild,
        BadTekFile,
    }
}
