using ZalneBex.Default.Enums;

namespace ZalneBex.Default.Entities.Common.Profile;

/// <summary>
/// Represents the results of the <see cref="ProfileEntity"/>.
/// </summary>
public class ProfileResults
{
    /// <summary>
    /// Represents the results for a stock article.
    /// </summary>
    public sealed record ForStockArticle(
        int StockArticleId,
        string? ProfileName,
        char? ProfileCategoryValue,
        ProfileCategoryEntity? ProfileCategory)
    {
        /// <summary>
        /// Parameterless constructor for callers that need one. It yields StockArticleId 0 and
        /// every profile field null, so the category may be unknown here.
        /// </summary>
        public ForStockArticle() : this(0, null, null, null)
        {
        }
    }

    /// <summary>
    /// Represents the results for a storage threshold.
    /// </summary>
    public sealed record ForStorageThreshold(
        int StorageThresholdId,
        char? ProfileCategoryValue,
        ProfileCategoryEntity? ProfileCategory)
    {
        /// <summary>
        /// Parameterless constructor giving StorageThresholdId 0 and null category fields. Both the
        /// char value and the enum form can be absent.
        /// </summary>
        public ForStorageThreshold() : this(0, null, null)
        {
        }
    }
}
