/*
 * Opens parts, offcuts and nestings for editing through the remote-control interface, then
 * regenerates their previews once the edit session reports success. The three public methods
 * follow the same path: check isInitialized, reset ErrorMessageList, start the edit call, pass its
 * id and messages to WaitForResult, and export a preview only if that succeeded. They share the
 * remoteControl instance, the initialization flag and the error bag. When not initialized, each
 * method raises the closed-application error and returns false without calling the remote control.
 * A null or empty input skips all work and returns true.
 */
using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Solrozo.BaseUI.ErrorMessage;
using System;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        /// <summary>
        /// Opens the drafter part.
        /// </summary>
        /// <param name="solrozoPart">The solrozo part.</param>
        /// <param name="emfFile">The emf file.</param>
        /// <returns></returns>
        public bool OpenDrafterPart(IEntity solrozoPart, string emfFile)
        {
            IRemoteControlId cutCeleriId;
            IErrorMessageList bradavanMsg;
            string error;

            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, string.Format(@"Chiamato metodo OpenDrafterPart con parametri(partId:{0})", solrozoPart), string.Empty, "");
            var success = true;
            if (isInitialized)
            {
                // Replaced with an empty bag on every call, so whatever it held from an earlier
                // call is dropped before this call's work starts.
                this.ErrorMessageList = new System.Collections.Concurrent.ConcurrentBag<string>();
                if (solrozoPart != null)
                {
                  
                    // VERSION is read before the edit so it can be compared afterwards; only a
                    // changed VERSION after a successful wait leads to a new preview.
                    var currentVersion = SolrozoCamHelper.ToEntity(solrozoPart).GetFieldValueAsInt("VERSION");

                    cutCeleriId = remoteControl.EditMachinablePart(SolrozoCamHelper.ToEntity(solrozoPart), out bradavanMsg);
                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, string.Format(@"Chiamato metodo OpenDrafterPart con parametri(partId:{0})", cutCeleriId), string.Empty, "");

                    // The outcome of the edit session comes only from WaitForResult, which
                    // receives the id and the messages returned by EditMachinablePart.
                    success = WaitForResult(cutCeleriId, bradavanMsg);

                    //genero l'anteprima solo se la versione è cambiata!
                    if (success && currentVersion != SolrozoCamHelper.ToEntity(solrozoPart).GetFieldValueAsInt("VERSION"))
                    {
                        // The part manager is built with no cutting machine; only its preview
                        // export is used here, writing to the emfFile path given by the caller.
                        SolrozoCamPartManager partManager = new SolrozoCamPartManager(SolrozoCamContext, (SolrozoCamCuttingMachine)null);
                        var entity = new Entity(SolrozoCamHelper.ToEntity(solrozoPart));
                        success = partManager.PartExportPreview(entity, emfFile);
                    }
                    else
                    {
                        // Reached both when WaitForResult failed and when the part came back with
                        // the same VERSION. Example: VERSION 3 before and 3 after a successful
                        // edit gives false, while 3 before and 4 after gives the result of
                        // PartExportPreview.
                        success = false;
                    }
                }
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, string.Format(@"Valore di ritorno OpenDrafterPart:{0}", success), string.Empty, "");
            }
            else
            {
                success = false;
                // Without an initialized session no remote-control call is made; the
                // closed-application message is raised through RaiseSolrozoCAMError, logged, and
                // false is returned.
                error = Jalvavel.SolrozoCam.Wrapper.InterfacesModel.Constants.MsgString.MSG_ERROR_ALMACAM_CLOSED;
                RaiseSolrozoCAMError(error);
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, @"Nessuna istanza di AlamCam in esecuzione, operazione interrotta. "+ error, string.Empty, "");
            }

            return success;
        }

       /// <summary>
       /// Opens the drafter offcut.
       /// </summary>
       /// <param name="solrozoOffcut"></param>
       /// <returns></returns>
        public bool OpenDrafterOffcut(IEntity solrozoOffcut)
        {
            IErrorMessageList bradavanMsg;
            string error;
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, string.Format(@"Chiamato metodo OpenDrafterOffcut con parametri (partId:{0})", solrozoOffcut), string.Empty, "");

            var success = true;
            if (isInitialized)
            {
                this.ErrorMessageList = new System.Collections.Concurrent.ConcurrentBag<string>();
                if (solrozoOffcut != null)
                {
                    IRemoteControlId cutCeleriId;
                    cutCeleriId = remoteControl.EditOffcut(SolrozoCamHelper.ToEntity(solrozoOffcut), out bradavanMsg);
                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, string.Format(@"Chiamato metodo OpenDrafterOffcut con parametri (partId:{0})", cutCeleriId), string.Empty, "");

                    // As for parts, the edit result comes from WaitForResult, and the preview step
                    // runs only if it returned true.
                    success = WaitForResult(cutCeleriId, bradavanMsg);
                    if (success)
                    {
                        // No version check is made here, so the offcut is exported after every
                        // successful edit. Success requires a non-empty string from the export, so
                        // null or empty counts as failure.
                        success = !string.IsNullOrEmpty(SolrozoCamNestingManager.ExportOffcutDprAndPreview(SolrozoCamHelper.ToEntity(solrozoOffcut), null));
                    }
                }
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, @"Valore di ritorno OpenDrafterOffcut:" + success, string.Empty, "");
            }
            else
            {
                success = false;
                // Same handling as in OpenDrafterPart: the closed-application error is raised and
                // logged, and false is returned without any remote-control call.
                error = Jalvavel.SolrozoCam.Wrapper.InterfacesModel.Constants.MsgString.MSG_ERROR_ALMACAM_CLOSED;
                RaiseSolrozoCAMError(error);
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, @"Nessuna istanza di AlamCam in esecuzione, operazione interrotta. " + error, string.Empty, "");

            }
            return success;


        }

        /// <summary>
        /// Opens the drafter agi.
        /// </summary>
        /// <param name="agiName">Name of the agi.</param>
        /// <param name="waitForExit">The wait for exit.</param>
        /// <returns></returns>
        public bool OpenDrafterAgi(string agiName, long waitForExit = 0)
        {
            IRemoteControlId crtlId;
            IErrorMessageList bradavanMsg;
            string error;
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, @"Chiamato metodo OpenDrafterAgi con parametri (agiName:" + agiName + @")", string.Empty, "");
            var success = true;
            if (isInitialized)
            {
                this.ErrorMessageList = new System.Collections.Concurrent.ConcurrentBag<string>();
                if (!string.IsNullOrEmpty(agiName))
                {

                    SolrozoCamNestingManager nm = new SolrozoCamNestingManager(SolrozoCamContext);
                    // Nestings are looked up by agiName through a nesting manager created for this
                    // call, and the same manager later exports the previews.
                    var nestings = SolrozoCamHelper.ToEntityEnumerable(nm.GetNestingEntities(agiName));

                    // A name that matches no nestings does nothing and leaves success true.
                    if (nestings != null && nestings.Count() > 0)
                    {

                        //apro ogni singolo nesting generando il remote control ID della sessione di taglio
                        List<int> _nestingsToPreview = new List<int>();
                        foreach (var nesting in nestings)
                        {
                            crtlId = remoteControl.EditToolingNesting(nesting, out bradavanMsg);
                            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, string.Format(@"Valore restituito da ctlIdManager.EditToolingNesting {0}", crtlId), string.Empty, "");

                            // success accumulates with &=, so once any wait fails it stays false.
                            // That nesting and every later one are still opened, but none of them
                            // is added to the preview list. Example: with three nestings where the
                            // second fails, only the first id is queued and the method returns
                            // false.
                            success &= WaitForResult(crtlId, bradavanMsg);
                            if (success)
                            {
                                _nestingsToPreview.Add(nesting.Id32);
                            }
                        }

                        // One export call covers every queued id; it is skipped when the first
                        // nesting already failed, since the list is then empty.
                        if (_nestingsToPreview.Count > 0)
                        {
                            nm.ExportPreviewNestingList(_nestingsToPreview);
                        }

                    }
                }
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, @"Valore di ritorno OpenDrafterAgi:" + success, string.Empty, "");

            }
            else
            {
                success = false;
                error = Jalvavel.SolrozoCam.Wrapper.InterfacesModel.Constants.MsgString.MSG_ERROR_ALMACAM_CLOSED;
                // Same handling as in OpenDrafterPart: the closed-application error is raised and
                // logged, and false is returned before any nesting is looked up.
                RaiseSolrozoCAMError(error);
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, @"Nessuna istanza di AlamCam in esecuzione, operazione interrotta. " + error, string.Empty, "");

            }
            return success;
        }
     }
}
