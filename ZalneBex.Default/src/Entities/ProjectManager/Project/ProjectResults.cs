/*
 * Declares a positional record with a project's four optional dates, status and extra data, nested
 * in a holder class.
 */
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.Entities.ProjectManager.Project
{
  public class ProjectResults
  {
    public sealed record ForDashBoardCards(int Id
      , string Name
      , DateTime? StartDate
      , DateTime? EndDate
      , DateTime? ProductionStartDate
      , DateTime? ProductionEndDate
      , ProjectStatusEntity Status
      , string AdditionalData)
    {
      /// <summary>
      /// Passes null for all four dates and Creation status, leaving Name and AdditionalData null
      /// despite their non-nullable types.
      /// </summary>
      public ForDashBoardCards()
        : this(0, null!, null, null, null, null, ProjectStatusEntity.Creation, null!)
      {
      }
    }
  }
}
