/*
 * Builds column-name strings by indexing each model's ColonnesFrancaisAlemand array with a column
 * enum cast to int. Static initializers run in textual order on first use of Constantes. An
 * out-of-range index fails the type initializer, so that first access throws.
 */
using Jalvavel.Rest.FeedbackMobile.Model;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public static partial class Constantes
    {
        /// <summary>
        /// The enum's numeric value is the array position, so the enum order and the array order
        /// must stay aligned.
        /// </summary>
        public static string PIECE = PartsOffline.ColonnesFrancaisAlemand[(int)PartsOffline.NumColonneOnline.NOMPIECE];
        public static string BAR_IDT = PartsOffline.ColonnesFrancaisAlemand[(int)PartsOffline.NumColonneOnline.CODEBARREPIECE];
        public static string PROFIL = PartsOffline.ColonnesFrancaisAlemand[(int)PartsOffline.NumColonneOnline.PROFIL];
        /// <summary>
        /// These three fields share the ConfigurationFbk array but use different enum positions.
        /// </summary>
        public static string BDL_ORD = ConfigurationFbk.ColonnesFrancaisAlemand[(int)ConfigurationFbk.NumColonneZoneOrdRepetee.NUMEROLOT];
        /// <summary>
        /// This field and BAR_NES_BOND read the offline column names through NumColonneOffline
        /// rather than the online enum.
        /// </summary>
        public static string BDL_NES_BOND = OfflineDatas.ColonnesFrancaisAlemand[(int)OfflineDatas.NumColonneOffline.QTEPIECEDANSPARTIE];
        public static string OP_TYP_NAME = ConfigurationFbk.ColonnesFrancaisAlemand[(int)ConfigurationFbk.NumColonneZoneOrdRepetee.NOMZONEORDREPETEE];
        public static string OP_TYP_DESC = ConfigurationFbk.ColonnesFrancaisAlemand[(int)ConfigurationFbk.NumColonneZoneOrdRepetee.DESCRIPTIONZONEORDREPETEE];
        public static string DATE_STA = Feedback.ColonnesFrancaisAlemand[(int)Feedback.NumFeedbackCol.DATE_STAMP];
        public static string BAR_NES_BOND = OfflineDatas.ColonnesFrancaisAlemand[(int)OfflineDatas.NumColonneOffline.CODEBARREPARTIE];
    }
}
