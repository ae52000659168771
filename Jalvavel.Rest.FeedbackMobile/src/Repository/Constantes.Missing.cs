using System;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    /// <summary>
    /// The caption arrays and column positions that Constantes reads; they belong to the offline feedback screens
    /// of another version and no part holds them, so the positions take their order here (chosen) and an array
    /// read throws (nothing shows the captions).
    /// </summary>
    public static partial class Constantes
    {
        private static string[] CaptionsNotInAnyPart(string holder) =>
            throw new NotSupportedException(holder + ".ColonnesFrancaisAlemand: no part holds the captions.");

        private static class PartsOffline
        {
            public static string[] ColonnesFrancaisAlemand => CaptionsNotInAnyPart(nameof(PartsOffline));

            public enum NumColonneOnline { NOMPIECE, CODEBARREPIECE, PROFIL }
        }

        private static class OfflineDatas
        {
            public static string[] ColonnesFrancaisAlemand => CaptionsNotInAnyPart(nameof(OfflineDatas));

            public enum NumColonneOffline { QTEPIECEDANSPARTIE, CODEBARREPARTIE }
        }

        private static class ConfigurationFbk
        {
            public static string[] ColonnesFrancaisAlemand => CaptionsNotInAnyPart(nameof(ConfigurationFbk));

            public enum NumColonneZoneOrdRepetee { NUMEROLOT, NOMZONEORDREPETEE, DESCRIPTIONZONEORDREPETEE }
        }

        private static class Feedback
        {
            public static string[] ColonnesFrancaisAlemand => CaptionsNotInAnyPart(nameof(Feedback));

            public enum NumFeedbackCol { DATE_STAMP }
        }
    }
}
