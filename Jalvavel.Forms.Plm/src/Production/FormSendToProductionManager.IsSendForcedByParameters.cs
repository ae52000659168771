/*
 * Decides from the current job row's status and company parameters whether sending to production
 * is allowed or forced, computes processing times, and loads all the data the send-to-production
 * form shows. IsSendForcedByParameters and IsSendAllowedByParameters both read MEF_STA and compare
 * Param.MefApproTmp or Param.MefProdTmp: a value of 2 forces the send and 0 blocks it.
 * CalculateProcessingTimes runs once per load, guarded by timesCalculated, and feeds each
 * processing row to a new TimeCalculationProcess. LoadSendToProductionData fills the nesting,
 * fabdet, tool and processing tables, links them in SpDatabase, may save straight away, and
 * subscribes to the production manager's events at the end.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.Production;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using ZalneBex;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Feedback;
using Jalvavel.Processes.Plm.Production;
using Jalvavel.Processes.Plm.TimeCalculation;
using Jalvavel.Processes.Plm.Workstation;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace Jalvavel.Forms.Plm.Production
{
  public sealed partial class FormSendToProductionManager : FormWorkflowBaseManager<FormSendToProduction>
  {
    /// <summary>
    /// Returns true only while times are still uncalculated and a job row exists. Example: status
    /// Approvisionnement with MefApproTmp 2 gives true, while MefApproTmp 1 gives false; once
    /// CalculateProcessingTimes has set timesCalculated, the result is false whatever the
    /// parameters say.
    /// </summary>
    private bool IsSendForcedByParameters()
    {
      if (this.timesCalculated || this.fabjobRow == null)
        return false;
      // A null or unconvertible MEF_STA becomes 0 through ToInt32(0), so it is cast to whatever
      // status has value 0.
      MefStatusFilter mefStatusFilter = (MefStatusFilter) this.fabjobRow.MEF_STA.ToInt32(0);
      switch (mefStatusFilter)
      {
        case MefStatusFilter.Approvisionnement:
          return Param.MefApproTmp == 2;
        case MefStatusFilter.AProduire:
        // Both production statuses share the MefProdTmp parameter, and any other status is never
        // forced.
        case MefStatusFilter.Enproduction:
          return Param.MefProdTmp == 2;
        default:
          return false;
      }
    }

    /// <summary>
    /// The send is allowed by default and also when no job row is loaded. It is blocked only when
    /// the parameter for the row's status is 0, so values 1 and 2 both allow it.
    /// </summary>
    private bool IsSendAllowedByParameters()
    {
      bool flag1 = true;
      if (this.fabjobRow != null)
      {
        MefStatusFilter mefStatus = (MefStatusFilter) this.fabjobRow.MEF_STA.ToInt32(0);
        if (mefStatus == MefStatusFilter.Approvisionnement && Param.MefApproTmp == 0)
          flag1 = false;
        else if ((mefStatus == MefStatusFilter.Enproduction || mefStatus == MefStatusFilter.AProduire) && Param.MefProdTmp == 0)
          flag1 = false;
      }
      return flag1;
    }

    /// <summary>
    /// Does nothing without a positive mef id or when times are already calculated. Without
    /// forceTreatment it also does nothing while the save button is enabled or binding is
    /// suspended.
    /// </summary>
    private void CalculateProcessingTimes(BackGroundWorkerForm bgwLoad = null, bool forceTreatment = false)
    {
      if (this.currentMefId <= 0 || this.timesCalculated)
        return;
      if (!forceTreatment)
      {
        if (this.Form.tsBtnSave.Enabled || this.SuspendBindingNormeLinBase)
          return;
        // Binding stays suspended during the calculation and is restored at the end, but only on
        // the path that suspended it.
        this.SuspendBindingNormeLinBase = true;
        this.wur(false);
      }
      // Any previous time process is released before a new one is built for the current mef.
      this.ReleaseTimeProcess();
      this.timeCalculationProcess = new TimeCalculationProcess(this.currentMefId, this.processProductionManager);
      if (this.timeCalculationProcess != null)
        this.timeCalculationProcess.Started += (StartedEventHandler) ((sender, e) =>
       {
         if (bgwLoad != null)
         {
           // When a background worker is passed, progress 2 is reported only for a Started event
           // carrying the communication status text, and other events are ignored. Without a
           // worker, every event reports progress 2 with its own status text.
           if (this.timeCalculationProcess == null || e.State != ProcessState.Started || !(e.StatusText == Resources.StrCommunicationWIip))
             return;
           bgwLoad.ReportProgress(2);
         }
         else if (e.StatusText == Resources.StrCommunicationWIip)
           this.ReportLoadingProgress(2, Resources.StrCommunicationWIip);
         else
           this.ReportLoadingProgress(2, e.StatusText);
       });
      if (this.processProductionManager.ProcessProductionData.ProcessingTable.Count > 0)
      {
        NormeLin.Plm.Production.ProductionEntity productionEntity = null;
        foreach (Processing_Row processing in this.processProductionManager.ProcessProductionData.ProcessingTable)
        {
          // Each processing row is matched to its production entity through PDE_ID. Rows whose
          // entity is null are skipped.
          productionEntity = this.processProductionManager.ProcessProductionData.ProductionEntityTable.FindPrimaryKey((object) processing.PDE_ID).ProductionEntity;
          if (productionEntity != null)
          {
            // Times are always computed for a quantity of 1. The time gap is included only when
            // the workstation's gap parameter equals 1, with a missing value converted to 0.
            ProcessingTimeCalculationArgs calculationArgs = new ProcessingTimeCalculationArgs()
            {
              ProductionEntity = productionEntity,
              ProcessingRow = processing,
              Quantity = 1,
              ComputeTimeGap = this.processProductionManager.ProcessProductionData.WsParamTable.GetParameterValue(processing.WS_ID.ToInt32(0), Literals.GenMachWsGap, WsParamType.WSPARAM).ToInt32(0) == 1
            };
            this.timeCalculationProcess.Calculate(calculationArgs);
          }
        }
      }
      // Setting this flag stops both later calls to this method and IsSendForcedByParameters from
      // acting again.
      this.timesCalculated = true;
      if (this.Form.btnTempCalc.Visible)
        this.Form.btnTempCalc.Enabled = false;
      // A forced call returns here, leaving binding, the timeline reload and ModificationRow to
      // the code that forced it.
      if (forceTreatment)
        return;
      this.wur(true);
      this.SuspendBindingNormeLinBase = false;
      // The timeline is reloaded from the processing table only after the times have been written
      // into it.
      this.InvokeMethod((MethodInvoker) (() => this.Form.processProductionTimeLineControl1.LoadAllData(this.processProductionManager.ProcessProductionData.ProcessingTable)));
      this.ModificationRow();
    }

    /// <summary>
    /// The whole load runs only when wrj is false, and the warning is logged first. Progress goes
    /// to bgwLoad when given and otherwise to ReportLoadingProgress, with -1 as the progress value
    /// throughout.
    /// </summary>
    private void LoadSendToProductionData(BackGroundWorkerForm bgwLoad = null)
    {
      if (!this.wrj)
      {
        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Warning, "Don't have mef row for (MefId:" + this.currentMefId.ToString());
        this.SuspendBindingNormeLinBase = true;
        // Binding is set to suspended here, and the invoked delegate clears it again before
        // refreshing the modification state.
        this.InvokeMethod((MethodInvoker) (() =>
       {
         this.SuspendBindingNormeLinBase = false;
         this.ModificationRow();
       }));
        // The mef lock is deleted and the field cleared, so later code sees no lock for this job.
        if (this.mefLock != null)
        {
          NormeLin.Base.Lock.LockFonction.DelVerrou(this.mefLock);
          this.mefLock = null;
        }
        this.wur(false);
        this.wvg();
        this.fabdetTable = NormeLin.Plm.Fabdet.Fabdet_Factory.GetByMefId(new List<int>()
        {
          this.currentMefId
        });
        // Fabdet rows with no PDE_ID trigger a nesting data check for this single mef, followed by
        // another wvg call.
        System.Data.DataRow[] drs = this.fabdetTable.SelectDataRows("PDE_ID IS NULL");
        if (drs != null && drs.Length != 0)
        {
          using (NormeLin.SP_Database sp_Database = new NormeLin.SP_Database((NormeLin.IDbTransactionManager) null))
          {
            List<int> intList = new List<int>()
            {
              this.currentMefId
            };
            new CheckDataNestingMef(this.currentMefId, (NormeLin.Plm.OptimizeCuttingView.IHanchAutoMarkManager) new HanchAutoMarkManager())
            {
              Database = sp_Database,
              BradavanMef = intList,
              FabjobTable = this.fabjobTable,
              FabdetTable = this.fabdetTable
            }.Process();
            this.wvg();
          }
        }
        this.InvokeMethod((MethodInvoker) (() => this.Form.btnFilterOffCanBeProcessed.Checked = true));
        // wsa becomes true when at least one workstation way row has Pir_filter equal to -1.
        System.Data.DataRow[] dataRowArray = this.grpWsWayTable.SelectDataRows(string.Format("Pir_filter = {0}", -1));
        this.wsa = dataRowArray != null && dataRowArray.Length != 0;
        if (bgwLoad == null)
          this.ReportLoadingProgress(-1, Resources.StrLoadingNesting);
        else
          bgwLoad.ReportProgress(-1, Resources.StrLoadingNesting);
        // A positive mef id loads and shows that mef's nestings. Otherwise the company's nestings
        // are loaded through the provisional-free query.
        if (this.currentMefId > 0)
        {
          this.mefNestingTable = NormeLin.Plm.Nesting.Nesting_Factory.GetByMefId(this.currentMefId);
          this.InvokeMethod((MethodInvoker) (() => this.Form.nestingViewControl.LoadData(this.mefNestingTable)));
        }
        else
          this.mefNestingTable = NormeLin.Plm.Nesting.Nesting_Factory.GetByCpyIdSansProvisoire(this.cpyId);
        // Sorting nestings is only possible when there is more than one.
        this.InvokeMethod((MethodInvoker) (() => this.Form.cbxSortNest.Enabled = this.mefNestingTable.Count > 1));
        if (bgwLoad == null)
          this.ReportLoadingProgress(-1, Resources.StrLoadingNestDet);
        else
          bgwLoad.ReportProgress(-1, Resources.StrLoadingNestDet);
        // The fabdet table read earlier is replaced here by the part view that includes group ids.
        this.fabdetTable = new NormeLin.Plm.Fabdet.Fabdet_Table(NormeLin.Plm.Fabdet.Fabdet_Factory.GetDataTablePartWithGrpIdInFabdet(this.currentMefId));
        this.partToolTable = NormeLin.Plm.PartTool.PartTool_Factory.GetByMefId(this.currentMefId);
        this.partToolTable.AddIndex(Literals.PrtTolId, "MagStoIndex");
        this.wsHoleParamsetTable = NormeLin.Plm.WsHoleParamset.WsHoleParamset_Factory.GetByCpyId(this.cpyId);
        this.wsHoleParamsetTable.AddIndex(NormeLin.Plm.Production.Ws_Cols.WS_ID, Literals.MaCnfId);
        // The processing data is loaded before the dependency on WS_ID is declared, so the
        // dependency applies to the loaded processing table.
        this.processProductionManager.Load();
        SpDatabase.AddDependency((SOLVEVAN_Table) this.processProductionManager.ProcessProductionData.ProcessingTable, new string[1]
        {
          NormeLin.Plm.Production.Ws_Cols.WS_ID
        }, (SOLVEVAN_Table) this.wsTable, new string[1]
        {
          NormeLin.Plm.Production.Ws_Cols.WS_ID
        }, "FK_wib_pde");
        this.processProductionManager.ProcessProductionData.PartToolTable = this.partToolTable;
        this.workstationViewTable.SetProcessTable(this.processProductionManager.ProcessProductionData);
        this.wve();
        this.InvokeMethod((MethodInvoker) (() => this.Form.processProductionSortViewControl.LoadFilterSortListData()));
        this.processProductionManager.ProcessProductionData.WsTable = this.wsTable;
        // The nest item table and its link to nestdet by CNC item number are set up only for a
        // specific mef.
        if (this.currentMefId > 0)
        {
          this.processProductionManager.ProcessProductionData.NestItemTable = this.nestItemTable;
          SpDatabase.AddDependency((SOLVEVAN_Table) this.nestItemTable, new string[1]
          {
            Literals.CncItemNo
          }, (SOLVEVAN_Table) this.nestdetTable, new string[1]
          {
            Literals.CncItemNo
          }, "Pce_CncItem_FK");
        }
        this.Form.processProductionTreeView.ProcessProductionData = this.processProductionManager.ProcessProductionData;
        this.ReleaseTimeProcess();
        if (bgwLoad == null)
          this.ReportLoadingProgress(-1, Resources.StrLoadingMefItems);
        else
          bgwLoad.ReportProgress(-1, Resources.StrLoadingMefItems);
        if (this.currentMefId > 0)
        {
          bool flag = false;
          DbCommand dbCommand = null;
          // An empty processing table reports no data and clears both nesting views, but loading
          // continues.
          if (this.processProductionManager.ProcessProductionData.ProcessingTable.Count == 0)
          {
            if (bgwLoad == null)
              this.ReportLoadingProgress(-1, Resources.StrNoData);
            else
              bgwLoad.ReportProgress(-1, Resources.StrNoData);
            this.selectedNestDetViewRow = null;
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Warning, "No processing_row");
            this.InvokeMethod((MethodInvoker) (() => this.Form.nestingViewControl.ClearData()));
            this.InvokeMethod((MethodInvoker) (() => this.Form.nestingDetailsViewControl.ClearData()));
          }
          // The 3D scene path runs only when wsa or wsc is set and the job's MEF_CHK_PROD is above
          // 0, read fresh from the database. It sets flag, which triggers the immediate save
          // below.
          if (this.wsa || this.wsc)
          {
            NormeLin.Plm.Fabjob.Fabjob_Row first = NormeLin.Plm.Fabjob.Fabjob_Factory.GetById(this.currentMefId).GetFirst();
            if (first != null && first.MEF_CHK_PROD.ToInt32(0) > 0)
            {
              if (bgwLoad == null)
                this.ReportLoadingProgress(-1, Resources.StrLoading3DScene);
              else
                bgwLoad.ReportProgress(-1, Resources.StrLoading3DScene);
              this.InvokeMethod((MethodInvoker) (() => this.Form.processProductionSortViewControl.LoadFilterSortListData()));
              this.nestBarTable = NormeLin.Plm.NestBar.NestBar_Factory.GetByMefId(this.currentMefId);
              SpDatabase.Add((SOLVEVAN_Table) this.nestBarTable);
              if (Param.bPreAssemblage)
              {
                // With pre-assembly, the part tool table is registered once and marked IgnoreSave.
                if (!SpDatabase.Contains((SOLVEVAN_Table) this.partToolTable))
                {
                  this.partToolTable.IgnoreSave = true;
                  SpDatabase.Add((SOLVEVAN_Table) this.partToolTable);
                }
              }
              // This command resets the check-production marker and is queued to run after the
              // last table is saved.
              dbCommand = NormeLin.Plm.Fabjob.Fabjob_Factory.GetCommandReinitCheckProd(this.currentMefId);
              this.InvokeMethod((MethodInvoker) (() => this.Form.processProductionTimeLineControl1.LoadAllData(this.processProductionManager.ProcessProductionData.ProcessingTable)));
              if (this.processProductionManager.ProcessProductionData.BundleTable.Count > 0)
                this.InvokeMethod((MethodInvoker) (() => this.LoadBundle()));
              flag = true;
              this.InvokeMethod((MethodInvoker) (() => this.LoadFabdetHoles()));
            }
          }
          this.handlingTable = NormeLin.Plm.Handling.Handling_Factory.GetHandlingByMefId(this.currentMefId);
          if (flag)
          {
            // Export monitor counters are decreased only when there are exported piece ids
            // pending.
            if (this.processProductionManager.BradavanPcsIdExport.Count > 0)
              new FabdetMonitorManager(this.processProductionManager.ProcessProductionData.FabdetMonitorTable, this.processProductionManager.ProcessProductionData.ProcessingFabdetAlreadyExport).DecreaseExportMonitorProcessing((DecreaseProcessingList) this.processProductionManager.BradavanPcsIdExport);
            if (dbCommand != null)
              SpDatabase.dbcExecAfterLastTable.Add(dbCommand);
            if (bgwLoad == null)
              this.ReportLoadingProgress(-1, Resources.StrMessageSaving);
            else
              bgwLoad.ReportProgress(-1, Resources.StrMessageSaving);
            // The order-acceptance command is added only when the nest item table has pending
            // changes.
            if (this.nestItemTable != null && this.nestItemTable.GetTableChanges().Rows.Count > 0)
              SpDatabase.dbcExecAfterLastTable.Add(NormeLin.Plm.NestItem.NestItem_Factory.GetCommandForAcceptOrderModificationForMef(this.currentMefId));
            // The queued reset command is removed after the save, so later saves do not run it
            // again. The export data is cleared after the save as well.
            SpDatabase.Save();
            this.processProductionManager.ClearDataExport();
            if (dbCommand != null)
              SpDatabase.dbcExecAfterLastTable.Remove(dbCommand);
          }
          if (bgwLoad == null)
            this.ReportLoadingProgress(-1, Resources.StrLoadingMefItems);
          else
            bgwLoad.ReportProgress(-1, Resources.StrLoadingMefItems);
          this.InvokeMethod((MethodInvoker) (() => this.SetFabdetFilter()));
          if (this.Form.btnSimulation.Visible)
          {
            // Simulation is enabled only when no processing monitor exists for the mef. In that
            // case the FabjobPi table is loaded and registered for saving.
            bool simulationEnabledValue = !Processing_Monitor_Factory.HasProcessingMonitorForMef(this.currentMefId);
            this.InvokeMethod((MethodInvoker) (() => this.Form.btnSimulation.Enabled = simulationEnabledValue));
            if (simulationEnabledValue)
            {
              this.fabjobPiTable = NormeLin.Plm.FabjobPi.FabjobPi_Factory.GetByMefId(this.currentMefId);
              SpDatabase.Add((SOLVEVAN_Table) this.fabjobPiTable);
            }
          }
        }
        else
        {
          // Without a specific mef, the company's workstation workload view is registered and
          // linked to the workstation table on WS_ID.
          this.viewWsWorkloadTable = NormeLin.Plm.Feedback.ViewWsWorkload.ViewWsWorkload_Factory.GetByCpyId(this.cpyId);
          SpDatabase.Add((SOLVEVAN_Table) this.viewWsWorkloadTable);
          SpDatabase.AddDependency((SOLVEVAN_Table) this.viewWsWorkloadTable, new string[1]
          {
            NormeLin.Plm.Production.Ws_Cols.WS_ID
          }, (SOLVEVAN_Table) this.wsTable, new string[1]
          {
            NormeLin.Plm.Production.Ws_Cols.WS_ID
          }, "FK_vws_ws");
          this.InvokeMethod((MethodInvoker) (() => this.LoadWorkstationView()));
        }
        // The 3D cutting workstation table is fetched only once, and only when the 3D cutting
        // module is present.
        if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features._3DCutting) && this.cutting3DWsTable == null)
          this.cutting3DWsTable = NormeLin.Plm.Ws.Ws_Factory.GetWsWithParamValue(ValvoNia.Base.CurrentCompany.ID, Literals.WsStuType, Literals._3do, true);
        this.wur(true);
        this.InvokeMethod((MethodInvoker) (() => this.Form.FilterBarQty.Enabled = true));
        this.InvokeMethod((MethodInvoker) (() => this.Form.FilterBarQty.EnableChange = true));
        // The production manager's events are subscribed only after all tables are loaded and
        // linked.
        this.processProductionManager.ProductionEntityBarQtyChanged += new ProductionEntityBarQtyChangedEventHandler(this.ProcessProductionManager_ProductionEntityBarQtyChange);
        this.processProductionManager.ProductionEntityDelete += new ProductionEntityDeleteEventHandler(this.ProcessProductionManager_ProductionEntityDelete);
        this.processProductionManager.NestbarUpdate += new NestbarUpdateHandler(this.ProcessProductionManager_NestbarUpdate);
        // The form is flagged as loaded as the last step of a load.
        this.InvokeMethod((MethodInvoker) (() => this.Form.IsLoadSendToProduction = true));
      }
    }
  }
}
