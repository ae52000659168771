/*
 * Groups result shapes for stock article queries. The nested record pairs a storage threshold id
 * with an article name and profile id.
 */
namespace ZalneBex.Default.Entities.Stock.StockArticle;

public class StockArticleResults
{
   public sealed record class ForStorageThreshold(int StorageThresholdId, string StockArticleName, int? ProfileId)
   {
      /// <summary>
      /// The parameterless constructor gives 0, a null name and a null profile id, so an instance
      /// can be created before its values are known.
      /// </summary>
      public ForStorageThreshold() : this(0, null, default)
      {
      }
   }
}
