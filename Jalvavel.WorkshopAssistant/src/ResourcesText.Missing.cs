namespace Jalvavel.WorkshopAssistant
{
    /// <summary>
    /// Written piece (no part of this program holds it): the headers of the feedback screen's icon columns (the quantity
    /// icons, the pallet, the last note, the program recap), read through the translation table. Each key is its own
    /// name; the texts did not come with the commit.
    /// </summary>
    internal static class ResourcesText
    {
        internal static string WSFlrFeedb17Gali_Lype => ValvoNia.Base.Traduction.TradWord(nameof(WSFlrFeedb17Gali_Lype));

        internal static string WSFlrFeedb17Lype => ValvoNia.Base.Traduction.TradWord(nameof(WSFlrFeedb17Lype));

        internal static string WSFlrFeedb28Pal => ValvoNia.Base.Traduction.TradWord(nameof(WSFlrFeedb28Pal));

        internal static string WSFlrFeedb17Note => ValvoNia.Base.Traduction.TradWord(nameof(WSFlrFeedb17Note));

        internal static string WSFlrFeedb12RecapPrg => ValvoNia.Base.Traduction.TradWord(nameof(WSFlrFeedb12RecapPrg));
    }
}
