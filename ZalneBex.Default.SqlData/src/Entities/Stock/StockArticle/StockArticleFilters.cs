/*
 * Builds the filter part of a parameterised SQL query for stock articles: the public extension
 * method checks each ID of a StockArticleFilter and, for each positive one, passes its condition
 * to the internal helper, which joins conditions with AND, then adds a parameter of the same name
 * to the caller's list. The caller owns both the text and the list.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace ZalneBex.Default.SqlData.Entities.Stock.StockArticle
{
  public static class StockArticleFilters
  {
    // Hilfsmethode zur Anwendung einer Filterbedingung zur WHERE-Klausel hinzufügen
    internal static void AddToWhereClause(ref string where, string condition)
    {
      // Only non-empty text gets an AND prefix, so the first condition stands bare; each earlier
      // condition's trailing newline puts the AND on a fresh line, and no WHERE keyword is written
      // here.
      if (!string.IsNullOrEmpty(where))
      {
        where += "AND ";
      }

      where += condition + Environment.NewLine;
    }

    /// <summary>
    /// Extends the WHERE text of a stock article query; each filter value above zero adds one
    /// condition on the StockArticle row and one parameter of the matching name.
    /// </summary>
    public static void AddToWhereClause(this StockArticleFilter filter, ref string where, List<DbParameter> parameters)
    {
      // A null ID compares as false, so it is skipped like zero and .Value cannot throw; e.g.
      // ProfileId 5 with all others null yields one condition and one parameter.
      if (filter.StockArticleId > 0)
      {
        AddToWhereClause(ref where, "StockArticle.Id = @StockArticleIdParameter");
        parameters.Add(filter.StockArticleId.Value.GetDbParameter("@StockArticleIdParameter"));
      }
      if (filter.ProfileId > 0)
      {
        AddToWhereClause(ref where, "StockArticle.ProfileId = @ProfileIdParameter");
        parameters.Add(filter.ProfileId.Value.GetDbParameter("@ProfileIdParameter"));
      }
      if (filter.MaterialId > 0)
      {
        AddToWhereClause(ref where, "StockArticle.MaterialId = @MaterialIdParameter");
        parameters.Add(filter.MaterialId.Value.GetDbParameter("@MaterialIdParameter"));
      }
      if (filter.TreatmentId > 0)
      {
        AddToWhereClause(ref where, "StockArticle.TreatmentId = @TreatmentIdParameter");
        parameters.Add(filter.TreatmentId.Value.GetDbParameter("@TreatmentIdParameter"));
      }
      if (filter.PaintingId > 0)
      {
        AddToWhereClause(ref where, "StockArticle.PaintingId = @PaintingIdParameter");
        parameters.Add(filter.PaintingId.Value.GetDbParameter("@PaintingIdParameter"));
      }
      if (filter.ProductId > 0)
      {
        AddToWhereClause(ref where, "StockArticle.ProductId = @ProductIdParameter");
        parameters.Add(filter.ProductId.Value.GetDbParameter("@ProductIdParameter"));
      }
      if (filter.PartId > 0)
      {
        AddToWhereClause(ref where, "StockArticle.PartId = @PartIdParameter");
        parameters.Add(filter.PartId.Value.GetDbParameter("@PartIdParameter"));
      }
    }
  }
}
