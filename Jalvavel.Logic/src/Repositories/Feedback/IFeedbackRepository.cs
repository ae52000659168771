/*
 * Declares reads of feedback bar stock for a company, either not processed or filtered by a status
 * filter, a batch update that returns a list, and a count of entries in error. Implementations
 * must be disposable.
 */
using Jalvavel.Logic.Objects.Feedback;
using ZalneBex.Enums.Feedback;
using System;
using System.Collections.Generic;

#nullable disable
namespace Jalvavel.Logic.Repositories.Feedback;

internal interface IFeedbackRepository : IDisposable
{
  List<IFeedbackBarStock> GetFeedbackBarStockNotProcessed(int cpyId);

  List<IFeedbackBarStock> GetFeedbackBarStock(
    int cpyId,
    FeedbackBarStockStatusFilter feedbackBarStockStatusFilter);

  List<IFeedbackBarStock> UpdateFeedbackBarStocks(
    List<IFeedbackBarStock> feedbackBarStocks);

  int GetNumberOfFeedbackBarStockInError(int cpyId);
}
