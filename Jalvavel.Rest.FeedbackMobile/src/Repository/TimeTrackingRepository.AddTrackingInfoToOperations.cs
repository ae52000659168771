/*
 * Lets an employee join a production tracking job and loads the job's parts, bars or bundles, each
 * marked with the employee's tracking state; it also flags operations that have other tracking
 * running and pauses a tracking record. Each Join method first registers the employee on the job
 * through AddUserToCheckingProductionJob and then calls the matching Get method, except that
 * JoinTrackingJobParts skips registration when the employee is in partial stop on the job. Each
 * Get method starts from GetJobProcessings and throws NO_TRACKING_FOUND when it is empty. It then
 * queries the manual feedback view with those processings and turns each row into a model, with
 * tracking info drawn from checking tables loaded once before the loop. All queries use the
 * inherited sqlConnection.
 */
namespace Jalvavel.Rest.FeedbackMobile.Repository
{
  #region Using Directives

  using System;
  using System.Collections.Generic;
  using System.Linq;

  using ValvoNia.Base;
  using ValvoNia.Base.Collections;
  using static ValvoNia.Base.ConfigurationParams;
  using ValvoNia.Base.Enums;
  using ValvoNia.Base.Extensions;
  using NormeLin.Plm.Feedback.View_Feedback_Man;
  using NormeLin.Plm.NestBar;
  using NormeLin.Plm.Part;
  using NormeLin.Plm.Ws;
  using Jalvavel.Rest.FeedbackMobile.Ancillary;
  using Jalvavel.Rest.FeedbackMobile.FeedbackException;
  using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
  using Jalvavel.Rest.FeedbackMobile.Model.Shipping;

  using CheckingProduction_Row = NormeLin.Plm.Feedback.CheckingProduction_Row;
  using CheckingProduction_Factory = NormeLin.Plm.Feedback.CheckingProduction_Factory;
  using CheckingProduction_Table = NormeLin.Plm.Feedback.CheckingProduction_Table;
  using CheckingProductionBreak_Factory = NormeLin.Plm.Feedback.CheckingProductionBreak_Factory;
  using CheckingProductionBreak_Table = NormeLin.Plm.Feedback.CheckingProductionBreak_Table;
  using CheckingProductionDetail_Row = NormeLin.Plm.Feedback.CheckingProductionDetail_Row;
  using CheckingProductionDetail_Factory = NormeLin.Plm.Feedback.CheckingProductionDetail_Factory;
  using CheckingProductionGuid_Factory = NormeLin.Plm.Feedback.CheckingProductionGuid_Factory;
  using CheckingProductionGuid_Row = NormeLin.Plm.Feedback.CheckingProductionGuid_Row;
  using GuidAssembly = NormeLin.Plm.Feedback.View_Feedback_Man.GuidAssembly;
  using View_Feedback_Man_Factory = NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Factory;
  using View_Feedback_Man_Row = NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row;
  using AssemblyTrackingInfo = NormeLin.Plm.Feedback.AssemblyTrackingInfo;
  using NestBar_Factory = NormeLin.Plm.NestBar.NestBar_Factory;
  using Part_Factory = NormeLin.Plm.Part.Part_Factory;
  using Ws_Factory = NormeLin.Plm.Ws.Ws_Factory;
  using Ws_Row = NormeLin.Plm.Ws.Ws_Row;
  using SpFeedbackMobileBusinessException = Jalvavel.Rest.FeedbackMobile.FeedbackException.SpFeedbackMobileBusinessException;

  using Operation = Jalvavel.Processes.Api.Model.Operation;
  using NormeLin;
  #endregion

  /// <summary>
  /// The time tracking repository.
  /// </summary>
  public partial class TimeTrackingRepository : BaseRepository
  {
    #region Public Methods and Operators

    /// <summary>
    /// The add tracking info to operations.
    /// </summary>
    /// <param name="empId">
    /// The emp id.
    /// </param>
    /// <param name="wsId">
    /// The ws id.
    /// </param>
    /// <param name="operations">
    /// The operations.
    /// </param>
    /// <param name="fillProperties">
    /// The fill properties.
    /// </param>
    public void AddTrackingInfoToOperations(int empId, int wsId, List<Operation> operations, bool fillProperties = false)
    {
      // These two tables are loaded lazily, at most once per call, and shared by every operation;
      // if every operation is already flagged they stay null and no query runs.
      CheckingProductionBreak_Table allChBreak = null;
      CheckingProduction_Table notTerminatedChecking = null;
      foreach (var operation in operations)
      {
        if (fillProperties)
        {
          // Duration is computed only when the caller asks for it, a workstation id is positive
          // and the operation is in partial stop; it is the whole seconds since StartDateTime,
          // e.g. started 90.6 s lorsaza gives 91.
          if (wsId > 0 && operation.CheckingState == CheckingState.StopPartiel)
          {
            // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
            // neighbour, so 90.5 s becomes 90 and 91.5 s becomes 92.
            operation.Duration = Convert.ToInt32((DateTime.Now - operation.StartDateTime).TotalSeconds);
          }
        }

        // Only unflagged operations are checked, so a flag that is already true is never reset by
        // this method.
        if (!operation.HasOtherTrackingInProgress)
        {
          if (allChBreak == null)
          {
            allChBreak = CheckingProductionBreak_Factory.GetAllActives(this.sqlConnection);
          }

          if (notTerminatedChecking == null)
          {
            notTerminatedChecking = CheckingProduction_Factory.GetNotTerminatedByEmployee(empId, this.sqlConnection);
          }

          // The lookup gets the same arguments for every operation, empId plus the two shared
          // tables with nulls elsewhere, so it does not vary with the operation being checked.
          var otherProduction = 
            CheckingProduction_Factory.GetOtherProdNotBreakByEmpForPcs(empId, null, notTerminatedChecking, allChBreak, null);
          operation.HasOtherTrackingInProgress = otherProduction != null;
        }
      }
    }

    /// <summary>
    /// When the employee is in partial stop on this job the call is a resume: no new registration
    /// is made, parts come from GetPartsFromJob and only tracking info is added; otherwise the
    /// employee is registered and the full GetTrackingJobParts path runs, which can throw.
    /// </summary>
    public Parts JoinTrackingJobParts(int empId, int jobId)
    {
      var isReprise = CheckingProduction_Factory.IsInPartialStopState(jobId, empId, this.sqlConnection);
      if (!isReprise)
      {
        CheckingProduction_Factory.AddUserToCheckingProductionJob(jobId, empId, true, null, string.Empty, -1, this.sqlConnection);
        return this.GetTrackingJobParts(empId, jobId);
      }

      var partsFromJob = this.GetPartsFromJob(empId, jobId);
      this.AddTrackingInfoToProdEntities(empId, partsFromJob.ProductionEntityList);

      return partsFromJob;
    }

    /// <summary>
    /// The get job parts.
    /// </summary>
    /// <param name="empId">
    /// The emp id.
    /// </param>
    /// <param name="jobId">
    /// The job id.
    /// </param>
    /// <returns>
    /// The <see cref="Parts"/>.
    /// </returns>
    /// <exception cref="SpFeedbackMobileBusinessException">
    /// </exception>
    public Parts GetTrackingJobParts(int empId, int jobId)
    {
      // The processings of this employee on this job drive the view query below; none means
      // nothing to track.
      var processings = this.GetJobProcessings(empId, jobId);
      if (processings.Count < 1)
      {
        throw new SpFeedbackMobileBusinessException(ERROR_CSTS.NO_TRACKING_FOUND);
      }

      // utilisation du poste 
      var wsId = CheckingProduction_Factory.GetCheckingProductionWorkstation(jobId, this.sqlConnection);

      // First throws InvalidOperationException when no workstation row exists for the job's
      // workstation id.
      var ws = Ws_Factory.GetById(wsId, null).First();

      var cpyEntId = ws.CPY_ID.ToInt32(32);
      // The workstation's company selects the parameters, such as guid management and
      // pre-assembly, that are passed to the view query.
      var companyParam = this.GetCompanyParameters(cpyEntId);
      bool isAssemblyWorkstation = ws.IsAssemblyWorkstation();
      bool isSubAssemblyWorkstation = ws.IsSubAssemblyWorkstation();

      var parts = new Parts();
      // On a guid workstation the loop keeps only rows whose pre-assembly and key ids equal the
      // job's guid record.
      bool isGuidWorkstation = Ws_Factory.isGuidWorkstation(wsId);

      var t = View_Feedback_Man_Factory.GetForFormFeedbackManual(
        cpyEntId,
        wsId,
        empId,
        ProductionEntityType.All,
        false,
        processings,
        true,
        this.sqlConnection,
        -1,
        companyParam.GestionGuid,
        companyParam.bPreAssemblage,
        companyParam.PreparationDegreeManagement,
        companyParam.DefaultPreparationDegree,
        companyParam.ProdPriorityMode,
        companyParam.bPhase,
        isGuidWorkstation);

      // The employee's open and partial-stop checkings and the workstation's active and
      // partial-stop pieces are each read once and shared by every part.
      var notTerminatedChecking = CheckingProduction_Factory.GetNotTerminatedByEmployee(empId, this.sqlConnection);
      var partialStopChecking = CheckingProduction_Factory.GetPartialStopByEmployee(empId, this.sqlConnection);

      var allPcsAdded = CheckingProduction_Factory.GetActivesPcsAdded(wsId, this.sqlConnection);
      var allPartialStoprPcsAdded = CheckingProduction_Factory.GetPartialStopPcsAdded(wsId, this.sqlConnection);
      // The job's guid record is read only inside the guid-workstation filter, so on other
      // workstations it goes unused.
      var job = CheckingProductionGuid_Factory.GetByJobId(jobId, this.sqlConnection).GetFirst();

      // Rows with a checking quantity of zero or less are dropped, e.g. a row with CHECKING_QTY 0
      // yields no part.
      foreach (var fbk in t.Where(r => r.CHECKING_QTY.ToInt32() > 0))
      {
        // The flag starts true so that every row passes on a non-guid workstation; on a guid
        // workstation it becomes true only after all three ids match, e.g. PREASSI 5 against 5 but
        // KEYDI 2 against 3 skips the row.
        var isSameJob = true;
        if (isGuidWorkstation)
        {
          isSameJob = false;
          if (fbk.PART_PREASSI_ID.ToInt32() != job.PREASSI_ID.ToInt32())
          {
            continue;
          }

          if (fbk.PART_KEYDI_ID.ToInt32() != job.KEYDI_ID.ToInt32())
          {
            continue;
          }

          if (fbk.PART_KEYRI_ID.ToInt32() != job.KEYRI_ID.ToInt32())
          {
            continue;
          }

          isSameJob = true;
        }

        if (isSameJob)
        {
          var part = fbk.FbkRowToPart();
          // The master check runs only for a positive piece id; otherwise IsMaster keeps whatever
          // FbkRowToPart gave it.
          if (fbk.PART_PCE_ID.ToInt32() > 0)
          {
            part.IsMaster = Part_Factory.IsMasterOrFinished(fbk.PART_PCE_ID.ToString(), this.sqlConnection);
          }

          // Only the first guid assembly is used, for the job selection and for GuidParts; an
          // assembly workstation wins over a sub-assembly one, and on other workstations only
          // GuidParts is set.
          if (fbk.GuidAssemblies != null && fbk.GuidAssemblies.Any())
          {
            if (isAssemblyWorkstation)
            {
              CheckingProductionGuid_Factory.SetTrackingJobSelectedGuidsForAssembly(jobId, fbk.GuidAssemblies.First());
            }
            else if (isSubAssemblyWorkstation)
            {
              CheckingProductionGuid_Factory.SetTrackingJobSelectedGuidsForSubAssembly(jobId, fbk.GuidAssemblies.First());
            }
            part.GuidParts = fbk.GuidAssemblies.First().GuidAssemblyToGuidParts();
          }

          // The company comes from the part's own workstation and not from the job's wsId.
          part.CpyId = this.GetWsCompanyId(part.WsId);
          // The three nulls leave those tracking sources unused for parts, while both partial-stop
          // sets are passed.
          this.AddTrackingInfoToProdEntity(
            empId,
            part,
            notTerminatedChecking,
            allPcsAdded,
            null,
            null,
            null,
            partialStopChecking,
            allPartialStoprPcsAdded);
          parts.PartsList.Add(part);
        }
      }

      return parts;
    }

    /// <summary>
    /// The join tracking job bars.
    /// </summary>
    /// <param name="empId">
    /// The emp id.
    /// </param>
    /// <param name="jobId">
    /// The job id.
    /// </param>
    /// <returns>
    /// The <see cref="Bars"/>.
    /// </returns>
    public Bars JoinTrackingJobBars(int empId, int jobId)
    {
      CheckingProduction_Factory.AddUserToCheckingProductionJob(jobId, empId, true, null, string.Empty, -1, this.sqlConnection);
      return this.GetTrackingJobBars(empId, jobId);
    }

    /// <summary>
    /// The get job bars.
    /// </summary>
    /// <param name="empId">
    /// The emp id.
    /// </param>
    /// <param name="jobId">
    /// The job id.
    /// </param>
    /// <returns>
    /// The <see cref="Bars"/>.
    /// </returns>
    /// <exception cref="SpFeedbackMobileBusinessException">
    /// </exception>
    public Bars GetTrackingJobBars(int empId, int jobId)
    {
      var processings = this.GetJobProcessings(empId, jobId);
      if (processings.Count < 1)
      {
        throw new SpFeedbackMobileBusinessException(ERROR_CSTS.NO_TRACKING_FOUND);
      }

      var bars = new Bars();
      // Unlike the parts path, the view is queried with -1 for company and workstation and default
      // company options; the nesting bar ids of all rows then go through a HashSet, so bar details
      // are fetched in one call without duplicates.
      var t = View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, -1, empId, ProductionEntityType.All, false, processings, true, this.sqlConnection);

      // table des éléments du package bar
      var pkgCompo = new BarPartTable(
        (SP_DataTable)NestBar_Factory.GetDetailsBars(new HashSet<int>(t.Select(fbk => fbk.NESTING_BAR_ID.ToInt32()).ToList()), this.sqlConnection, false));

      var notTerminatedChecking = CheckingProduction_Factory.GetNotTerminatedByEmployee(empId, this.sqlConnection);
      // This helper repository is built with a null argument and is only used to cut each bar's
      // composition out of the preloaded package table.
      var barRepository = new FeedbackMobileRepository(null);

      // The detail row is reassigned for every bar, so no value carries over between iterations.
      CheckingProductionDetail_Row tdt = null;
      foreach (var fbk in t)
      {
        var bar = fbk.FbkRowToBar();
        bar.BarParts = barRepository.GetCompositionBar(bar.NesBarId, pkgCompo);
        bar.CpyId = this.GetWsCompanyId(fbk.WS_ID.ToInt32());
        this.AddTrackingInfoToProdEntity(empId, bar, notTerminatedChecking);
        // One detail query runs per bar, with zeros for the other keys; its transport and supplier
        // fields fill Casting and Supplier.
        tdt = this.GetTrackingDetail(jobId, bar.PcsId, 0, 0, 0);
        bar.Casting = tdt.CHD_TRA.ToString();
        bar.Supplier = tdt.CHD_SUPPLIER.ToString();

        bars.BarsList.Add(bar);
      }

      return bars;
    }

    /// <summary>
    /// The join tracking job bundles.
    /// </summary>
    /// <param name="empId">
    /// The emp id.
    /// </param>
    /// <param name="jobId">
    /// The job id.
    /// </param>
    /// <returns>
    /// The <see cref="Bundles"/>.
    /// </returns>
    public Bundles JoinTrackingJobBundles(int empId, int jobId)
    {
      CheckingProduction_Factory.AddUserToCheckingProductionJob(jobId, empId, true, null, string.Empty, -1, this.sqlConnection);
      return this.GetTrackingJobBundles(empId, jobId);
    }

    /// <summary>
    /// The get job bundles.
    /// </summary>
    /// <param name="empId">
    /// The emp id.
    /// </param>
    /// <param name="jobId">
    /// The job id.
    /// </param>
    /// <returns>
    /// The <see cref="Bundles"/>.
    /// </returns>
    /// <exception cref="SpFeedbackMobileBusinessException">
    /// </exception>
    public Bundles GetTrackingJobBundles(int empId, int jobId)
    {
      var processings = this.GetJobProcessings(empId, jobId);
      if (processings.Count < 1)
      {
        throw new SpFeedbackMobileBusinessException(ERROR_CSTS.NO_TRACKING_FOUND);
      }

      var bundles = new Bundles();
      // Bundles follow the bars pattern without composition or detail lookups: default view query,
      // one open-checkings read, then conversion per row.
      var t = View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, -1, empId, ProductionEntityType.All, false, processings, true, this.sqlConnection);
      var notTerminatedChecking = CheckingProduction_Factory.GetNotTerminatedByEmployee(empId, this.sqlConnection);
      foreach (var fbk in t)
      {
        var bundle = fbk.FbkRowToBundle();
        // As for parts, the company comes from each bundle's own workstation.
        bundle.CpyId = this.GetWsCompanyId(bundle.WsId);
        this.AddTrackingInfoToProdEntity(empId, bundle, notTerminatedChecking);
        bundles.BundlesList.Add(bundle);
      }

      return bundles;
    }
    #endregion

    /// <summary>
    /// When no record has prodId, FirstOrDefault passes null on to PauseChecking; breakId may be
    /// null as well.
    /// </summary>
    public void PauseTracking(int prodId, int? breakId)
    {
      var checkingProduction = CheckingProduction_Factory.GetById(prodId, this.sqlConnection).FirstOrDefault();

      CheckingProductionBreak_Factory.PauseChecking(checkingProduction, breakId, this.sqlConnection);
    }
  }
}
