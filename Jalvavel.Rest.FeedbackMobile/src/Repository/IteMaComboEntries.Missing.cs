using System;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    /// <summary>
    /// The presence states CheckinRepository hands the phone (employee checked in, checked out). No part
    /// holds this class and nothing shows the text of its entries, so reading one throws.
    /// </summary>
    internal static class IteMaComboEntries
    {
        public static string EMA_STAT_IN { get { throw new NotSupportedException("IteMaComboEntries.EMA_STAT_IN"); } }
        public static string EMA_STAT_OUT { get { throw new NotSupportedException("IteMaComboEntries.EMA_STAT_OUT"); } }
    }
}
