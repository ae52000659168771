/*
 * Declares a positional record with a drawing's dates and status plus the id and name of its
 * project, nested in a holder class.
 */
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.Entities.DrawingManager.Drawing
{
  public class DrawingResults
  {
    public sealed record ForDashBoardCards(
      int Id,
      string Name,
      DateTime? EndDate,
      DateTime? ProductionStartDate,
      DateTime? ProductionEndDate,
      DrawingStatusEntity Status,
      int ProjectId,
      string ProjectName,
      string AdditionalData)
    {
      /// <summary>
      /// Chains to the primary constructor with zero ids, Creation status and null for every
      /// string, even the non-nullable ones.
      /// </summary>
      public ForDashBoardCards()
        : this(0, null!, null, null, null, DrawingStatusEntity.Creation, 0, null!, null!)
      {
      }
    }
  }
}
