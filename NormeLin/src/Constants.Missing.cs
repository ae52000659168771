// Text and image keys of another version that 085's current-jobs list (FormListCurrentProductionJobsManager) reads; written from that caller.
using System;

namespace NormeLin
{
    /// <summary>
    /// The check-box image key, button texts and column captions the current-jobs list passes to its image list and to
    /// Traduction.TradWord. No part shows their texts, so each read throws.
    /// </summary>
    public static partial class Constants
    {
        public static class ListChecckedEventBoxImage
        {
            public static string Uncheck => throw new NotImplementedException("Constants.ListChecckedEventBoxImage.Uncheck: no piece shows its key.");
        }

        public static class ListButtonsTraduction
        {
            public static string ProgressQty => throw new NotImplementedException("Constants.ListButtonsTraduction.ProgressQty: no piece shows its text.");
            public static string StopCheckingConfrm => throw new NotImplementedException("Constants.ListButtonsTraduction.StopCheckingConfrm: no piece shows its text.");
            public static string CancelChckMultiple => throw new NotImplementedException("Constants.ListButtonsTraduction.CancelChckMultiple: no piece shows its text.");
            public static string CancelChckTite => throw new NotImplementedException("Constants.ListButtonsTraduction.CancelChckTite: no piece shows its text.");
        }

        public static class HeaderColumnCaption
        {
            public static string job => throw new NotImplementedException("Constants.HeaderColumnCaption.job: no piece shows its text.");
            public static string pdoRef => throw new NotImplementedException("Constants.HeaderColumnCaption.pdoRef: no piece shows its text.");
            public static string RegQte => throw new NotImplementedException("Constants.HeaderColumnCaption.RegQte: no piece shows its text.");
            public static string LotQte => throw new NotImplementedException("Constants.HeaderColumnCaption.LotQte: no piece shows its text.");
        }
    }
}
