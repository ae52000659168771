/*
 * Imports a PNI payload for a link record and can pass the resulting fabjobs on to production.
 * OnRun loads the link by id and, when its company differs from the current one, reloads company
 * tooling and parameters; Process then reads options from the link, runs JobImport and
 * recalculates cutting nestings. When the options ask for production, imported mefs are merged
 * into createdMefs and go through update, production check and export in that order, after which
 * the list is cleared. Exceptions inside the run are logged and reported as an abort instead of
 * propagating.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Link;
using NormeLin.Base.MaterialEquality;
using NormeLin.Plm.Fabjob;
using Jalvavel.Interfaces.Solvivan.JobImport;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.InterfaceService;
using Jalvavel.Processes.Plm.Met;
using Jalvavel.Processes.Plm.Nesting;
using Jalvavel.Processes.Plm.Production;

namespace Jalvavel.Interfaces.Solvivan.WebApi
{
  /// <summary>
  /// Application process that takes PniWebApiImportProcessArgs (link id, PNI text, PLM base folder)
  /// and returns no typed result; disposing it clears the run arguments and the pending mef list.
  /// </summary>
  public class PniWebApiImportProcess : Jalvavel.Processes.ApplicationProcess<PniWebApiImportProcessArgs, object>, System.IDisposable
  {
    public override string Name { get { return "PniSearchProcess"; } }
    public override string Text { get { return "Pni search process"; } }

    /// <summary>
    /// Stored by OnRun so that Process can read Args.Pni later; set to null in Dispose.
    /// </summary>
    private Jalvavel.Processes.RunParam<PniWebApiImportProcessArgs, object> runParam;

    /// <summary>
    /// Mefs selected for production; created lazily in Process, then read and reset to null by
    /// SendToProduction.
    /// </summary>
    private CuttingSheetImportInfoList createdMefs;

    /// <summary>
    /// Kept across UpdateMef calls: created on first use, read back after each update run, and its
    /// company parameters are reset when OnRun switches company.
    /// </summary>
    private UpdateMefParams updateMefParams;

    /// <summary>
    /// Loaded in OnRun from Args.LnkId; Process takes the user id and the option text from it.
    /// </summary>
    private NormeLin.Base.Link.Link_Row linkRow;

    public PniWebApiImportProcess()
      : base()
    {
      CanCancel = true;
      TradStatus = false;
    }

    /// <summary>
    /// Returns true after logging and raising the cancelled event when Cancel is set; otherwise
    /// returns false without side effects.
    /// </summary>
    private bool CancelPending()
    {
      if (Cancel)
      {
        OnLog(LogEventType.Information, Text + " canceled");
        OnCancelled();
        return true;
      }
      return false;
    }

    private void Initialize()
    {
    }

    /// <summary>
    /// Executes operations requested with current link parameters.
    /// </summary>
    void Process()
    {
      // The same link user id is also passed to ImportPni below.
      CurrentUser.ID = linkRow.USR_ID.ToInt32();

      // deserialize options
      var options = Jalvavel.Processes.Api.Link.LinkDllLoader.Deserialize<PniWebApiOptions>(linkRow.LNK_OPT.ToString());
      // When deserialization yields null, defaults are used so that SetOptions and the
      // SendToProduction flag still have values to read.
      if (options == null)
        options = new PniWebApiOptions();

      // import result
      var jobImport = new JobImport.JobImport();
      jobImport.SetOptions(options.JobImportOptions);
      jobImport.LinkData = linkRow;
      // The PNI text comes from the run arguments, not from the link row.
      var pni = new PniSerializer().Deserialize(runParam.Args.Pni);
      jobImport.ImportPni(pni, linkRow.USR_ID.ToInt32());

      // set created mefs
      CuttingSheetImportInfoList mefResults = null;
      mefResults = jobImport.CreatedMefs;
      // A null or empty result only logs "Nothing imported." and skips recalculation and
      // production.
      if (mefResults != null && mefResults.GetMefIds().Count > 0)
      {
        // log created mefs
        mefResults.GetMefIds().ForEach(delegate (int mefId)
        {
          OnLog(LogEventType.Information, string.Format("Fabjob {0} imported.", mefId));
        });

        // Nestings are recalculated for every import, whether or not the options send it to
        // production.
        RecalcPlateNesting(mefResults);

        // The list is non-null from here on, so SendToProduction reaches its count check; when
        // options.SendToProduction is false nothing is merged, and that call only logs and clears
        // the list.
        if (createdMefs == null)
          createdMefs = new CuttingSheetImportInfoList();

        // merge result
        if (options.SendToProduction)
          createdMefs.Merge(mefResults);

        // send to production
        SendToProduction();
      }
      else
      {
        OnLog(LogEventType.Information, "Nothing imported.");
      }
    }

    /// <summary>
    /// Checks if the generated mefs need to be sent to production.
    /// </summary>
    void SendToProduction()
    {
      // The three steps run in a fixed order: update, production check, export. The list is then
      // nulled so a later call does nothing.
      if (createdMefs != null)
      {
        if (createdMefs.GetMefIds().Count > 0)
        {
          ValvoNia.Base.Log.WriteLog(LogEventType.Information, "Sending imported fabjobs to production.");
          // update mefs
          UpdateMef();
          // check production mef
          CheckProductionMef();
          // exports
          ExportToProduction();
        }
        else
        {
          ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "No imported fabjobs to send to production.");
        }

        // clean
        createdMefs = null;
      }
    }

    /// <summary>
    /// Calls update mef process.
    /// </summary>
    void UpdateMef()
    {
      // test validity
      if (createdMefs == null || createdMefs.GetMefIds().Count <= 0)
        return;

      // need updater parameters
      if (updateMefParams == null)
      {
        // Created once and reused, so parameters read back after one update run seed the next.
        updateMefParams = new Jalvavel.Processes.Plm.InterfaceService.UpdateMefParams();
      }

      // update all mefs
      var bradavanUpdateMef = createdMefs.GetMefIds();
      ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "Updating mefs: " + String.Join(", ", bradavanUpdateMef));

      // Parameters are restored before Run and read back after it. BradavanMefUsi is set to the
      // same list as BradavanMefNesting, so both target the imported mefs. The verification-group
      // handler is attached only for the duration of Run.
      using (var plmUpdateMef = new UpdateMef())
      {
        // restore parameters
        updateMefParams.SetParams(plmUpdateMef);

        // set mefs to update
        plmUpdateMef.BradavanMefNesting = createdMefs.GetMefIds();

        // force mef properties update
        plmUpdateMef.BradavanMefUsi = plmUpdateMef.BradavanMefNesting;

        // update verification group parameters (before updater script run to apply labels...)
        plmUpdateMef.UpdateVerifGrp += new UpdateMef.UpdateVerifGrpEventHandler(UpdateMefUpdateVerifGrp);

        // run the process
        plmUpdateMef.Run();

        // remove event
        plmUpdateMef.UpdateVerifGrp -= new UpdateMef.UpdateVerifGrpEventHandler(UpdateMefUpdateVerifGrp);

        // update parameters in case it was modified in options
        updateMefParams.GetParams(plmUpdateMef);
      }
    }

    /// <summary>
    /// Calls check production mef process.
    /// </summary>
    void CheckProductionMef()
    {
      // test validity
      if (createdMefs == null || createdMefs.GetMefIds().Count <= 0)
        return;

      var bradavanCheckProdMef = createdMefs.GetMefIds();
      ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "Checking production for mefs: " + String.Join(", ", bradavanCheckProdMef));

      // The checker is disposed right after its single run over all imported mefs.
      using (var plmCheckProdMef = new CheckProductionMef())
      {
        // set mefs to update
        plmCheckProdMef.BradavanMef = bradavanCheckProdMef;
        plmCheckProdMef.SaveMode = true;
        plmCheckProdMef.Run();
      }
    }

    /// <summary>
    /// Exports productions documents.
    /// </summary>
    void ExportToProduction()
    {
      // test validity
      if (createdMefs == null || createdMefs.GetMefIds().Count <= 0)
        return;

      var bradavanMef = createdMefs.GetMefIds();
      // Stays null when GetByMefIds returns null; ToDictionary expects at most one row per MEF_ID.
      Dictionary<int, string> mefNames = null;
      // get mef names
      var bradavanFabjob = Fabjob_Factory.GetByMefIds(bradavanMef.ToArray());
      mefNames = bradavanFabjob?.ToDictionary(fabjobRow => fabjobRow.MEF_ID.ToInt32(), fabjobRow => fabjobRow.MEF_NAM.ToString());
      // Each mef is exported separately with its own process instance, so one export's settings do
      // not carry over to the next.
      bradavanMef.ForEach(mefId => 
      {
        ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "Exporting productions for mef: " + mefId);

        using (var exportProductionProcess = new ExportToProductionProcess())
        {
          var exportToProductionArgs = new ExportToProductionArgs();
          exportToProductionArgs.MefId = mefId;
          // A mef missing from the name map gets a placeholder name, e.g. mef 42 becomes "Unknown
          // 42".
          if (mefNames != null && mefNames.ContainsKey(mefId))
            exportToProductionArgs.MefName = mefNames[mefId];
          else
            exportToProductionArgs.MefName = "Unknown " + mefId;
          // Exports cover the whole mef and are actually executed rather than only prepared.
          exportToProductionArgs.EntireMef = true;
          exportToProductionArgs.RunExports = true;
          exportProductionProcess.Run(exportToProductionArgs);
        }
      });
      
    }

    /// <summary>
    /// Event called by update mef plm, just before running updater script.
    /// </summary>
    private void UpdateMefUpdateVerifGrp(object sender, UpdateMefVerifGrpEventArgs e)
    {
      // Runs CheckProfileGroup with the two fixed codes on the mefs the event supplies, before the
      // updater script runs.
      using (var checkProfileGroup = new CheckProfileGroup("PONCPAL", "BOUTEQM", e.BradavanMef))
      {
        checkProfileGroup.Run();
      }
    }

    /// <summary>
    /// Recalc imported nestings
    /// </summary>
    public void RecalcPlateNesting(Jalvavel.Processes.Base.Link.CuttingSheetImportInfoList mefResults)
    {
      // A null list is skipped; only entries with NestingType.Cutting are recalculated, and other
      // nesting types are left untouched.
      mefResults?.ForEach(info =>
      {
        if (info.NestingType == NestingType.Cutting)
        {
          ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "Recalculating nesting for mef: " + info.MefId.ToString());
          using (var p = new RecalcPlateNesting())
          {
            MaterialEqualityList materialEqualityList =  null;
            // The material equality table is reloaded for each cutting entry; when it is empty,
            // the args receive a null list.
            MaterialEquality_Table materialEquality = MaterialEquality_Factory.GetAll();
            if (materialEquality.Count > 0)
            {
              materialEqualityList = new MaterialEqualityList(materialEquality);
            }
            // Arguments are positional: mef, nesting id and nesting number first, then the
            // equality list, then three flags.
            var recalcPlateNestingArgs = new RecalcPlateNestingRunArgs(info.MefId, info.NestingId, info.NestingNumber,
                                              null,
                                              null,
                                              null,
                                              null,
                                              null,
                                              materialEqualityList,
                                              null,
                                              null,
                                              null,
                                              null,
                                              true,
                                              true,
                                              false);
            p.Run(recalcPlateNestingArgs);
          }
        }
      });
    }

    /// <summary>
    /// Performs the task/operation.
    /// </summary>
    protected override void OnRun(Jalvavel.Processes.RunParam<PniWebApiImportProcessArgs, object> param)
    {
      // Thrown before the try block, so a missing Args reaches the caller directly instead of
      // being reported through OnAborted.
      if (param.Args == null)
        throw new System.ArgumentNullException("param.Args must be set for PniWebApiImportProcess.");
      runParam = param;

      OnLog(LogEventType.Debug, Text + " starts running");
      OnStarted(Traduction.TradWord("Helper started"));
      try
      {
        OnInitializing(Traduction.TradWord("Intializing"));

        // intialize stuff
        Initialize();

        // get link data
        linkRow = NormeLin.Base.Link.Link_Factory.GetById(runParam.Args.LnkId).GetFirst();

        // set compagny for process
        int cpyId = linkRow.CPY_ID.ToInt32();
        // Company setup runs only on a change, so repeated runs for the same company skip
        // reloading tooling and parameters. The base folder is also set only in this branch,
        // before the parameter init calls.
        if (CurrentCompany.ID != cpyId)
        {
          CurrentCompany.ID = cpyId;
          CurrentCompany.UsiCutting = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Cutting);
          CurrentCompany.UsiOutline = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Outline);

          // the base folder
          Param.sBaseFolder = runParam.Args.PlmBaseFolder;

          NormeLin.Base.Param.Param_Factory.InitParamCompany();
          NormeLin.Base.Param.Param_Factory.InitParamCompany_Winsteel(true);

          // reset company params for updater
          if (updateMefParams != null)
            updateMefParams.ResetCompanyParams();
        }

        // Import and production failures inside Process are caught below and reported as aborted.
        Process();
        OnLog(LogEventType.Debug, Text + " stops running");
        OnCompleted(Traduction.TradWord("Helper completed"));
      }
      catch (Exception e)
      {
        OnLog(e, "Unhandled exception in " + Text);
        OnAborted(e);
      }
    }

    public override void Dispose()
    {
      // Base disposal runs first; then the run arguments and the pending mefs are released.
      base.Dispose();
      runParam = null;
      createdMefs = null;
    }
  }
}
