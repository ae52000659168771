/*
 * Works out the current time-tracking state of one employee on one piece and returns it as a
 * TimeTrackingProcessingInfo holding a status name, job and production ids, start date in ticks
 * and elapsed milliseconds. Both status methods either search a table of active production rows
 * passed in by the caller or, when none is usable, load active rows through the shared
 * sqlConnection and take the first one. An active break on the found row gives Break. The
 * partial-stop variant also looks up non-terminated partial jobs by job and piece id before it
 * falls back to Start. A separate helper finds an active row on the same piece held by another
 * employee.
 */
using NormeLin;
using NormeLin.Plm.Feedback;
using ValvoNia.Base.Extensions;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;
using System.Linq;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
  public partial class TimeTrackingRepository : BaseRepository
  {

    private TimeTrackingProcessingInfo GetTrackingJobStatus(int empId, int pcsId, int keyriId, int keydiId, int preAssiId, bool isPartialStopTable, CheckingProduction_Table activesProdsPcsAdded = null, CheckingProductionBreak_Table breakTable = null)
    {
      // The keydiId and preAssiId columns only join the match when both keyriId and keydiId are
      // positive; for example, keyriId 5 with keydiId 0 matches on piece and keyriId alone.
      var hasOrgaSubBoys = keyriId > 0 && keydiId > 0;
      var timeTrackingProcessingInfo = new TimeTrackingProcessingInfo();
      CheckingProduction_Row prodLine = null;

      if (activesProdsPcsAdded == null)
      {
        // The factory call already receives every id, so the first returned row is taken without
        // further filtering; when it has no data, prodLine stays null and an info with default
        // values is returned.
        activesProdsPcsAdded = CheckingProduction_Factory.GetActivesByEmpIdPcsId(empId, pcsId, keyriId, keydiId, preAssiId,
          this.sqlConnection);
        if (activesProdsPcsAdded.HasData())
        {
          prodLine = activesProdsPcsAdded.FirstOrDefault();
        }
      }
      else if (isPartialStopTable)
      {
        // In this branch the employee id is part of the match; in the branch below it is not, so a
        // row of any employee on the same piece and keys can be picked.
        if (hasOrgaSubBoys)
        {
          prodLine = activesProdsPcsAdded.FirstOrDefault((row) =>
            row.EMP_ID.ToInt32(0) == empId &&
            row.PCS_ID.ToInt32(0) == pcsId &&
            row.KEYRI_ID.ToInt32(0) == keyriId &&
            row.KEYDI_ID.ToInt32(0) == keydiId &&
            row.PREASSI_ID.ToInt32(0) == preAssiId);
        }
        else
        {
          prodLine = activesProdsPcsAdded.FirstOrDefault((row) =>
            row.EMP_ID.ToInt32(0) == empId &&
            row.PCS_ID.ToInt32(0) == pcsId &&
            row.KEYRI_ID.ToInt32(0) == keyriId);
        }
      }
      else
      {
        if (hasOrgaSubBoys)
        {
          prodLine = activesProdsPcsAdded.FirstOrDefault((row) =>
            row.PCS_ID.ToInt32(0) == pcsId && 
            row.KEYRI_ID.ToInt32(0) == keyriId &&
            row.KEYDI_ID.ToInt32(0) == keydiId &&
            row.PREASSI_ID.ToInt32(0) == preAssiId);
        }
        else
        {
          prodLine = activesProdsPcsAdded.FirstOrDefault((row) =>
            row.PCS_ID.ToInt32(0) == pcsId &&
            row.KEYRI_ID.ToInt32(0) == keyriId);
        }
      }

      // With no matching row, no status is set and all ids, date and duration keep their defaults.
      if (prodLine != null)
      {
        // An active break found for the production id takes precedence, so Start is reported only
        // when the lookup returns null.
        if (CheckingProductionBreak_Factory.GetActiveBreakJobByProd(prodLine.CHP_ID.ToInt32(0), breakTable,
            this.sqlConnection) != null)
        {
          timeTrackingProcessingInfo.TimeTrackingStatus =
            TimeTrackingProcessingInfo.TrackingStatus.Break.ToString();
        }
        else
        {
          timeTrackingProcessingInfo.TimeTrackingStatus =
            TimeTrackingProcessingInfo.TrackingStatus.Start.ToString();
        }

        timeTrackingProcessingInfo.TimeTrackingJobId = prodLine.CHJ_ID.ToInt32(0);
        timeTrackingProcessingInfo.TimeTrackingProdId = prodLine.CHP_ID.ToInt32(0);
        // The start date is stored as DateTime ticks and the duration as the production time's
        // total milliseconds converted to long.
        timeTrackingProcessingInfo.TimeTrackingDate = prodLine.CHP_DAT_DEB.ToDateTime().Ticks;
        timeTrackingProcessingInfo.TimeTrackingDuration = CheckingProduction_Factory.GetProductionTime(prodLine.CHP_ID.ToInt32(0),this.sqlConnection).TotalMilliseconds.ToLong(0);
      }

      return timeTrackingProcessingInfo;
    }

    private TimeTrackingProcessingInfo GetTrackingJobStatusWithPartialStop(
      int empId, 
      int pcsId, 
      int keyriId, 
      int keydiId, 
      int preAssiId,
      int jobId,
      CheckingProduction_Table activesProdsPcsAdded = null, 
      CheckingProductionBreak_Table breakTable = null,
      bool paramGestionGuid = false)
    {
      var hasOrgaSubBoys = keyriId > 0 && keydiId > 0;
      var timeTrackingProcessingInfo = new TimeTrackingProcessingInfo();
      CheckingProduction_Row prodLine = null;

      // Unlike GetTrackingJobStatus, an empty supplied table is handled like a missing one and
      // triggers the database load, and the search of a supplied table always includes the
      // employee id.
      if (activesProdsPcsAdded != null && !activesProdsPcsAdded.IsEmpty())
      {
        if (hasOrgaSubBoys)
        {
          prodLine = activesProdsPcsAdded.FirstOrDefault((row) =>
            row.EMP_ID.ToInt32(0) == empId &&
            row.PCS_ID.ToInt32(0) == pcsId &&
            row.KEYRI_ID.ToInt32(0) == keyriId &&
            row.KEYDI_ID.ToInt32(0) == keydiId &&
            row.PREASSI_ID.ToInt32(0) == preAssiId);
        }
        else
        {
          prodLine = activesProdsPcsAdded.FirstOrDefault((row) =>
            row.EMP_ID.ToInt32(0) == empId &&
            row.PCS_ID.ToInt32(0) == pcsId &&
            row.KEYRI_ID.ToInt32(0) == keyriId);
        }
      }
      else
      {
        activesProdsPcsAdded = CheckingProduction_Factory.GetActivesByEmpIdPcsId(empId, pcsId, keyriId, keydiId,
          preAssiId, this.sqlConnection);
        if (activesProdsPcsAdded.HasData())
        {
          prodLine = activesProdsPcsAdded.FirstOrDefault();
        }
      }

      if (prodLine != null)
      {
        if (CheckingProductionBreak_Factory.GetActiveBreakJobByProd(prodLine.CHP_ID.ToInt32(0), breakTable,
              this.sqlConnection) != null)
        {
          timeTrackingProcessingInfo.TimeTrackingStatus =
            TimeTrackingProcessingInfo.TrackingStatus.Break.ToString();
        }
        else
        {
          // Partial jobs are looked up only when no break is active, and they are loaded again on
          // every call with paramGestionGuid passed straight through.
          CheckingProductionJob_Table partialNotTerminated =
            CheckingProductionJob_Factory.GetPartialNotTerminated(paramGestionGuid, this.sqlConnection);
          CheckingProductionJob_Row partialStopJob = GetPartialPartFromPcsId(pcsId, partialNotTerminated, jobId);
          // A matching job gives PartialStop only when its CHJ_ACT value is 2; any other value, or
          // no job, gives Start.
          if (partialStopJob != null && 2.Equals(partialStopJob.CHJ_ACT.ToInt32(0)))
          {
            timeTrackingProcessingInfo.TimeTrackingStatus =
              TimeTrackingProcessingInfo.TrackingStatus.PartialStop.ToString();
          }
          else
          {
            timeTrackingProcessingInfo.TimeTrackingStatus =
              TimeTrackingProcessingInfo.TrackingStatus.Start.ToString();
          }
        }

        timeTrackingProcessingInfo.TimeTrackingJobId = prodLine.CHJ_ID.ToInt32(0);
        timeTrackingProcessingInfo.TimeTrackingProdId = prodLine.CHP_ID.ToInt32(0);
        timeTrackingProcessingInfo.TimeTrackingDate = prodLine.CHP_DAT_DEB.ToDateTime().Ticks;
        timeTrackingProcessingInfo.TimeTrackingDuration = CheckingProduction_Factory.GetProductionTime(prodLine.CHP_ID.ToInt32(0),this.sqlConnection).TotalMilliseconds.ToLong(0);
      }
      else
      {
        // Without an active production row, the status is either PartialStop or left unset, and
        // the ids, date and duration keep their defaults.
        CheckingProductionJob_Table partialNotTerminated =
          CheckingProductionJob_Factory.GetPartialNotTerminated(paramGestionGuid, this.sqlConnection);
        CheckingProductionJob_Row partialStopJob = GetPartialPartFromPcsId(pcsId, partialNotTerminated, jobId);
        if (partialStopJob != null && 2.Equals(partialStopJob.CHJ_ACT.ToInt32(0)))
        {
          timeTrackingProcessingInfo.TimeTrackingStatus =
            TimeTrackingProcessingInfo.TrackingStatus.PartialStop.ToString();
        }
      }

      return timeTrackingProcessingInfo;
    }

    /// <summary>
    /// Returns the first job, in table order, that has a detail row matching both jobId and pcsId,
    /// or null when there is none or the table is empty. The inner break leaves the detail loop,
    /// and the null check after it stops the outer scan.
    /// </summary>
    private static CheckingProductionJob_Row GetPartialPartFromPcsId(int pcsId, CheckingProductionJob_Table checkingProductionJobTable,int jobId)
    {
      CheckingProductionJob_Row checkingProductionJobRow = null;

      foreach (CheckingProductionJob_Row item in checkingProductionJobTable)
      {
        foreach (CheckingProductionDetail_Row checkingProductionDetailRow in item.GetCheckingProductionDetailTable())
        {
          if (checkingProductionDetailRow.CHJ_ID.ToInt32(0) != jobId)
            continue;
          if (checkingProductionDetailRow.PCS_ID.ToInt32(0) != pcsId)
            continue;
          checkingProductionJobRow = item;
          break;
        }
        if (checkingProductionJobRow != null)
          break;
      }

      return checkingProductionJobRow;
    }

    /// <summary>
    /// Returns the first active row on pcsId whose employee id differs from empId. A null table is
    /// loaded by piece and keys, while a supplied table without data returns null without a query.
    /// A supplied table is filtered only by employee and piece, not by the other keys.
    /// </summary>
    private CheckingProduction_Row GetOtherJobByEmpPcsForOtherEmp(
      int empId,
      int pcsId,
      int keyriId,
      int keydiId,
      int preAssiId,
      CheckingProduction_Table activesProdsPcsAdded)
    {
      CheckingProduction_Row otherEmpCheckingProductionRow = null;
      if (activesProdsPcsAdded == null)
      {
        activesProdsPcsAdded = CheckingProduction_Factory.GetActivesByPcsId(pcsId, keyriId,keydiId,preAssiId, this.sqlConnection);
        otherEmpCheckingProductionRow = activesProdsPcsAdded.FirstOrDefault((row) =>
          row.EMP_ID.ToInt32(0) != empId &&
          row.PCS_ID.ToInt32(0) == pcsId);
      }
      else if (activesProdsPcsAdded.HasData())
      {
        otherEmpCheckingProductionRow = activesProdsPcsAdded.FirstOrDefault((row) =>
          row.EMP_ID.ToInt32(0) != empId &&
          row.PCS_ID.ToInt32(0) == pcsId);
      }

      return otherEmpCheckingProductionRow;
    }
  }
}
