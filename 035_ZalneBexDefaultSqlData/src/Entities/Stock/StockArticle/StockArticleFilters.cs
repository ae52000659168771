using System;

namespace ZalneBex.Default.SqlData.Entities.Stock.StockArticle
{
  /// <summary>
  /// Appends to a ref string, so callers must start from null or empty.
  /// </summary>
  public static class StockArticleFilters
  {
    // Hilfsmethode zur Anwendung einer Filterbedingung zur WHERE-Klausel hinzufügen
    internal static void AddToWhereClause(ref string where, string condition)
    {
      // The first condition gets no prefix; "AND " has no leading space, so it relies on the
      // previous trailing NewLine.
      if (!string.IsNullOrEmpty(where))
      {
        where += "AND ";
      }

      where += condition + Environment.NewLine;
    }
  }
}
