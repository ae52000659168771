/*
 * These methods connect the wrapper's callers to a remote CAM process. SendToDocViewer refreshes
 * the nesting operation models for a name and then sends it to the workshop. OpenDrafterTube and
 * OpenNestingTube open remote editors and wait for their replies. Init starts the remote control
 * once per instance. Each public method checks isInitialized and resets ErrorMessageList before
 * working, and reports through its bool result and the RaiseSolrozoCAMError and
 * RaiseSolrozoMessageEvent events; OpenNestingTube also reads replies from the shared
 * remoteNestingResponses map.
 */
using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Wpm.Implement.Manager;

using SolrozoCamModel = Jalvavel.SolrozoCam.Wrapper.Model;


namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
  public partial class SolrozoCamUI : SolrozoCamBase, Interface.ISolrozoCamUI, Interface.ISolrozoCamBase, Interface.ISolrozoCamBaseCommon, IDisposable
  {
    #region Wrapper Document Viewer
    /// <summary>
    /// Refreshes the operation models of every nesting-stage nesting found for agiName, then sends
    /// agiName to the workshop. On the initialized path the result comes from noDialog, not from
    /// the send itself.
    /// </summary>
    public bool SendToDocViewer(string agiName, long waitForExit = 0)
    {
      bool succed;
      string errorMessage;
      Log.WriteLog(LogEventType.Information, $"SendToDocViewer agiName:{agiName}");
      if (isInitialized)
      {
        // A fresh bag per call keeps messages from an earlier call out of this one.
        ErrorMessageList = new ConcurrentBag<string>();

        #region Load model
        List<long> nestings = null;
        var nestingManager = new SolrozoCamNestingManager(this.SolrozoCamContext);
        // A null or empty list skips the model refresh and goes straight to the send.
        nestings = nestingManager.FindNestingRefList(agiName, SolrozoConstants.PlateNesting.NestingStage.Nesting);
        if (nestings != null && nestings.Count > 0)
        {
          foreach (var nestingRef in nestings)
          {
            // References whose entity cannot be found are skipped.
            dynamic nestingRefEnt = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntity(nestingRef, Constantes.EntityType.NestingField);


            if (nestingRefEnt != null)
            {
              // Blocking on Task.Run refreshes the nestings one after another and finishes before
              // the send; any failure in the async update comes back as an AggregateException from
              // Wait.
              Task.Run(async () =>
              {
                await solrozoCamModelManager.UpdateNestingOperationsModelAsync(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), nestingRefEnt);
              }).Wait();
            }
          } 
        }

        #endregion


        CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        // When a document viewer process is already running, its id is reported through
        // RaiseSolrozoCAMStarted before the send. Zero means no process was found, and then nothing
        // is raised.
        int mainArcDoc = Process.GetProcessesByName("ALMAcamNestDocViewer").FirstOrDefault()?.Id ?? 0;

        if (mainArcDoc != 0)
        {
          RaiseSolrozoCAMStarted(mainArcDoc);
        }

        // The handler is attached only for the duration of SendToWorkShop, so DocViewerCompleted
        // messages are forwarded to RaiseSolrozoMessageEvent during this call only. Detaching
        // afterwards keeps a reused manager from forwarding twice.
        nestingManager.DocViewerCompleted += RaiseSolrozoMessageEvent;
        nestingManager.SendToWorkShop(agiName, cancellationTokenSource.Token);
        nestingManager.DocViewerCompleted -= RaiseSolrozoMessageEvent;

        // The result depends only on noDialog: when noDialog is true the call returns false even
        // though the send ran.
        succed = !noDialog;
        Log.WriteLog(LogEventType.Information, $"succed:{succed}");
        return succed;
      }
      else
      {
        succed = false;
        // When not initialized, nothing is loaded or sent; the error is raised, logged and false
        // is returned.
        errorMessage = SolrozoCamUIErreur1;
        this.RaiseSolrozoCAMError(errorMessage);
        Log.WriteLog(LogEventType.Information, $"{SolrozoCamUIErreur2} {errorMessage}");
      }
      return succed;
    }
    #endregion


    #region Wrapper Drafter

    /// <summary>
    /// Opens the tube drawing editor on solrozoTube and, after a successful edit that changes
    /// PartIdDotRev, exports a preview to emfFile. A null solrozoTube leaves succed true and skips the
    /// editor.
    /// </summary>
    public bool OpenDrafterTube(InterfaceSolrozoCam.IEntity solrozoTube, string emfFile)
    {
      IRemoteControlId editResult;


      Log.WriteLog(LogEventType.Information, $"OpenUserControlDrafterTube solrozoTube:{solrozoTube}");

      bool succed = true;
      if (isInitialized)
      {
        ErrorMessageList = new ConcurrentBag<string>();

        if (solrozoTube != null)
        {
          // PartIdDotRev is read before editing so that a change made by the editor can be
          // detected afterwards.
          int tubeID = (SolrozoCamHelper.ToEntity(solrozoTube)).GetFieldValueAsInt(Constantes.SolidIdentifierManager.PartIdDotRev);


          IErrorMessageList eml = null;

          editResult = remoteControl.EditReferenceTube(SolrozoCamHelper.ToEntity(solrozoTube), ref eml);
          Log.WriteLog(LogEventType.Information, $"OpenUserControlDrafterTube solrozoTube:{editResult}");

          succed = WaitForResult(editResult, eml, 0, null);


          // The export needs both a successful wait and a changed identifier; for example, an id
          // of 42 before and after gives false and writes no preview.
          if (succed && tubeID != SolrozoCamHelper.ToEntity(solrozoTube).GetFieldValueAsInt(Constantes.SolidIdentifierManager.PartIdDotRev))
          {

            SolrozoCamPartManager partManager = new SolrozoCamPartManager(SolrozoCamContext, null);
            ImplementationSolrozoCam.Entity entity = new ImplementationSolrozoCam.Entity(SolrozoCamHelper.ToEntity(solrozoTube));

            // The export result becomes the method's result.
            succed = partManager.PartExportPreview(entity, emfFile);
          }
          else
          {
            succed = false;
          }
        }

        Log.WriteLog(LogEventType.Information, $"OpenUserControlDrafterTube succed:{succed}");
      }
      else
      {
        succed = false;
        string errorMessage = DrafterEnvoiToDrafterErreur2;
        RaiseSolrozoCAMError(errorMessage);
        Log.WriteLog(LogEventType.Information, $"OpenUserControlDrafterTube {errorMessage}");
      }
      return succed;

    }

    #endregion


    #region Wrapper Nesting
    /// <summary>
    /// Edits the cut entities found for barGuid on the given machine, one by one. If any of them is
    /// a nesting sheet, the to-cut nesting is restored first and the list is fetched again. The
    /// result reflects the last reply read, and the loop stops at the first wait that fails.
    /// </summary>
    public bool OpenNestingTube(string barGuid, SolrozoCamModel.SolrozoCamCuttingMachine solrozoCamCuttingMachine)
    {
      #region
      Log.WriteLog(LogEventType.Information, $"ActUITubeNestingContext barGuid:{barGuid}");

      // Stays false when no entities are found, when the class is not initialized, or when no
      // reply is read.
      bool succed = false;

      if (isInitialized)
      {
        ErrorMessageList = new ConcurrentBag<string>();

        var nestingTubeManager = new SolrozoCamTubeManager(SolrozoCamContext);

        IEntityList onCutEntityList = SolrozoCamHelper.ToEntityList(nestingTubeManager.FindNestingTube(barGuid, solrozoCamCuttingMachine.Id));
        if (onCutEntityList != null && onCutEntityList.Count > 0)
        {
          bool isNestingEntity = false;

          foreach (var onCutEntity in onCutEntityList)
          {
            if (onCutEntity.EntityType.Key == Constantes.ResourceModel.LabelType.NestingSheet)
            {
              // Runs once for each nesting-sheet entity, each time with the same barGuid.
              nestingTubeManager.RestoreToCutNesting(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), barGuid);
              isNestingEntity = true;
            }
          }
          if (isNestingEntity)
          {
            // The restore changes what FindNestingTube returns, so the edit loop works on the list
            // fetched again.
            onCutEntityList = SolrozoCamHelper.ToEntityList(nestingTubeManager.FindNestingTube(barGuid, solrozoCamCuttingMachine.Id));
          }


          foreach (var onCutEntity in onCutEntityList)
          {
            IErrorMessageList eml = null;
            IRemoteControlId editResult;
            int timeout = 0;
            #region
            // For part type 1, an error is raised but the edit still happens, with a 5000 timeout
            // instead of 0.
            if (onCutEntity.GetFieldValueAsLong(Constantes.PartReference.PartTypeField) == 1)
            {
              string errorMessage;

              errorMessage = string.Concat(Traduction.TradWord(SolrozoCamUIEnvoiVersCarpilotErreur0),
                 SolrozoCamUIEnvoiVersCarpilotErreur1,
                 Traduction.TradWord(SolrozoCamUIEnvoiVersCarpilotErreur2));
              RaiseSolrozoCAMError(errorMessage);
              timeout = 5000;
            }
            #endregion
            editResult = remoteControl.EditNestingTube(onCutEntity, ref eml);
            Log.WriteLog(LogEventType.Information, $"OpenUserControlTubeEditor : {editResult}");
            if (WaitForResult(editResult, eml, timeout, null))
            {

              // Replies are keyed by the edit id; removing the entry once read keeps it from being
              // matched again and keeps the map from growing.
              if (remoteNestingResponses.TryGetValue(editResult, out IRemoteNestingResponse response))
              {
                remoteNestingResponses.Remove(editResult);

                if (response != null)
                {
                  // This overwrites the result for each entity, so with two entities a SUCCESS
                  // then a failure gives false.
                  succed = response.Status == RemoteStatus.SUCCESS;

                  if (succed)
                  {
                    NestingTubeEditResponse nestingTubeEditResponse = new NestingTubeEditResponse()
                    {
                      BarGuid = barGuid,
                      CreatedNestingIdList = response.CreatedNestingIdList.ToList(),
                      DeletedNestingIdList = response.DeletedNestingIdList.ToList(),
                      ModifiedNestingIdList = response.ModifiedNestingIdList.ToList()
                    };

                    // Custom printing happens only when the edit created at least one nesting.
                    if (nestingTubeEditResponse.CreatedNestingIdList?.Count > 0)
                    {
                      this.CustomPrintNestingTube(nestingTubeEditResponse, barGuid);
                    }

                    // Every successful reply is serialized and sent to listeners, whether or not
                    // printing ran.
                    this.RaiseSolrozoMessageEvent(NestingTubeEditResponse.Serialize(nestingTubeEditResponse));
                  }


                }

              }
            }
            else
            {
              if (eml != null && eml.Count > 0)
              {
                string pErrorMessage;
                // Messages are joined one per line, so two entries give a two-line error.
                pErrorMessage = string.Join(Environment.NewLine, eml.Select(item => item.Message));
                this.RaiseSolrozoCAMError(pErrorMessage);
              }
              // The first failed wait ends the loop, and the remaining entities are not opened.
              break;
            }
          }
        }
        Log.WriteLog(LogEventType.Information, $"OpenNestingTube succed:{succed}");
      }
      else
      {

        // succed keeps its initial false here.
        string errorMessage = ErreurEditeurTube;

        this.RaiseSolrozoCAMError(errorMessage);
        Log.WriteLog(LogEventType.Information, $"ActUITubeNestingContext {errorMessage}");
      }
      return succed;
      #endregion
    }

    #endregion




    #region Wrapper Manager
    /// <summary>
    /// Starts the remote control with the unit and language parameters and the current user id.
    /// Only the first call that gets past remoteControlInstance.Init runs it.
    /// </summary>
    private bool Init()
    {
      SolrozoCamUtil solrozoCamUtil = new SolrozoCamUtil();
      Log.WriteLog(LogEventType.Information, $"SolrozoCamInitSolrozoCAM ");
      bool result = false;
      string erreurPath = null;
      IRemoteControlParamList remoteControlParamList = new RemoteControlParamList();

      // The unit parameter is Inch when Param.Unite is Inch and Millimetre for any other unit.
      remoteControlParamList.AddParam(new RemoteControlParam(InitSolrozoCamLang1, InitSolrozoCamLang2, Param.Unite == ValvoNia.Base.Enums.Unite.Inch ? Constantes.UniteResourceManager.Inch : Constantes.UniteResourceManager.Millimetre));
      remoteControlParamList.AddParam(new RemoteControlParam(InitSolrozoCamLang1, InitSolrozoCamLang3, GetLanguageCode(ValvoNia.Base.Variables.Langue)));
      try
      {
        // The user id is set on the context on every call, even when the remote control is already
        // started.
        SolrozoCamHelper.ToContext(SolrozoCamContext.Context).UserId = SolrozoCamUser.Id;
        if (!isInit)
        {
          result = remoteControlInstance.Init(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), solrozoCamUtil.SolrozoCamBinPath, remoteControlParamList, ref erreurPath);
          // isInit is set whether Init returned true or false, so after a false return later calls
          // skip Init and return false. If Init throws, isInit stays unset and the next call tries
          // again.
          isInit = true;
          if (!result)
          {
            ErrorMessageList.Add(erreurPath);
            Log.WriteLog(LogEventType.Information, $"SolrozoCamInitSolrozoCAM {erreurPath}");
          }
          else
          {
            // Event handling is attached only after a successful start.
            AttachSolrozoCamUIEventHandling();
          }
        }
      }
      catch (Exception e)
      {
        Log.WriteLog(e, $"Exception SolrozoCamInitSolrozoCAM");

        // Only MissingMethodException raises a user-facing error; other exceptions are logged and
        // leave result false.
        if (e is System.MissingMethodException)
        {
          string errorMessage;

          errorMessage = string.Concat(Traduction.TradWord(SolrozoCamUIEnvoiVersCarpilotErreur0),
               SolrozoCamUIEnvoiVersCarpilotErreur1,
               Traduction.TradWord(SolrozoCamUIEnvoiVersCarpilotErreur2));
          RaiseSolrozoCAMError(errorMessage);
          result = false;
        }
      }

      Log.WriteLog(LogEventType.Information, $"SolrozoCamInitSolrozoCAM result:{result}");

      return result;
    }
    #endregion
  }
}
