using ValvoNia.Base;
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// Actions automatiques pouvant etre lancees lors de l'import des donnees de KeyAss
    /// </summary>
    public enum AutoProcessing
    {
        /// <summary>
        /// Creation des GUID automatique
        /// </summary>
        [TradKeyWord("Creation des GUID")]
        [GuidParam(true)]
        GUID = 0,
        /// <summary>
        /// Marquage automatique
        /// </summary>
        [TradKeyWord("Marquage automatique")]
        AutoMark = 1,
        /// <summary>
        /// VERIFICATION DES CORNIERES
        /// </summary>
        [TradKeyWord("Verification des cornieres")]
        AnglesChecking = 2,
        /// <summary>
        /// VERIFICATION DES TUBES
        /// </summary>
        [TradKeyWord("Verification des tubes")]
        TubesChecking = 3,
        /// <summary>
        /// AFFECTATION DES PALPAGES (TUBES UNIQUEMENT)
        /// </summary>
        [TradKeyWord("Affectation palpages")]
        AssignProbings = 4,
        /// <summary>
        /// VERIFIER LES REPERES PRS
        /// </summary>
        [TradKeyWord("Verifier les reperes secondaires")]
        [PartCheckingParam(true)]
        PartChecking = -1,
        // Other-version members that Jalvavel.Processes.Plm's AutoProcessingConfiguration (082) keeps out of an
        // import's post-processing; own values (chosen).
        WG = 5,
        ER = 6
    }
}
