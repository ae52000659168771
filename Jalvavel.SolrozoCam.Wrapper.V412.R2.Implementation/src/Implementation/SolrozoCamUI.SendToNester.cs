using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Actcut.CommonModelManager;
using Solrozo.BaseUI.ErrorMessage;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Wpm.Implement.Manager;

#pragma warning disable CS0168

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    /// <summary>
    /// Class used to control UI of SolrozoCAM
    /// </summary>
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        #region PUBLIC METHODS

        /// <summary>
        /// Call this method to produce nestings on an SolrozoCAM workshop.
        /// </summary>
        /// <param name="partToProduceRefList">Parts to produce.</param>
        /// <param name="formatToUseRefList">Formats to use.</param>
        /// <param name="agiName">The name of the new nesting</param>
        /// <param name="solrozoCamCuttingMachine">Machine where the nesting(s) will be produced.</param>
        /// <param name="stockPlates">The list of used stock plates.</param>
        /// <param name="waitForExit">Wait for SolrozoCAM exit event.</param>
        /// <returns>Returns true if no errors occures.</returns>
        public bool SendToNester(List<long> partToProduceRefList, List<long> formatToUseRefList, string agiName, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<StockPlate> stockPlates, long waitForExit = 0)
        {
            IEnumerable<IEntity> nestingEntityArray;
            IRemoteControlId remoteControlId = null;
            IErrorMessageList errorMessageList = null;

            Log.WriteLog(LogEventType.Debug, $"Begin SendToNester with agiName = {agiName}", "", "");

            // declare variable to return
            bool bReturn = false;

            // test if the call is OK
            if (!base.IsCurrentCommandRun)
            {

                // init error list
                ErrorMessageList = new ConcurrentBag<string>();

                // test if parts to produce are provided
                if ((partToProduceRefList != null) && (partToProduceRefList.Count > 0))
                {

                    // One manager serves the restore, the lookup of nestings by name and the
                    // renaming of created nestings after the run.
                    SolrozoCamNestingManager solrozoCamNestingManager = new SolrozoCamNestingManager(_solrozoCamContext);

                    // retrieve all existing nesting with provided name
                    nestingEntityArray = solrozoCamNestingManager.GetNestingEntities(agiName).ToEntityEnumerable();

                    // if a nesting exist with the given name
                    if ((nestingEntityArray != null) && (nestingEntityArray.Count() > 0))
                    {
                        IActcutWorkshopManager workshop = null;

                        // search if a workshop exist to cut
                        IEnumerable<IEntity> workshopToCutEntityArray = nestingEntityArray.Where(nesting => (nesting.EntityType.Key == "WORKSHOP_TO_CUT_NESTING"));
                        // The workshop manager is created lazily and shared by the to-cut and
                        // sequenced restore passes, so at most one instance is built per call and
                        // none when nothing needs restoring.
                        if (workshopToCutEntityArray.Count() > 0)
                        {
                            // if the workshop manager is no initialize
                            if (workshop == null)
                                // create the workshop manager for retrieving compatibility machines
                                workshop = ActcutWorkshopManager.Create();

                            // for each workshop to restore
                            foreach (IEntity entityWorkshopToCut in workshopToCutEntityArray)
                            {
                                // restore a existing nesting to a copy
                                solrozoCamNestingManager.RestoreToCutNesting(entityWorkshopToCut.DefaultValue, workshop, ref errorMessageList);

                                // The same errorMessageList is passed by ref to every restore, so
                                // an error raised here may be raised again on later iterations if
                                // the callee leaves earlier entries in the list.
                                if ((errorMessageList != null) && (errorMessageList.Count > 0))
                                {
                                    string message = string.Join(System.Environment.NewLine, errorMessageList.Select(item => item.Message));
                                    RaiseSolrozoCAMError(message);
                                }
                            }

                            // if the stock list is providing
                            if ((stockPlates != null) && (stockPlates.Count > 0))
                                // define the stock for the given nesting
                                new SolrozoCamStockManager(_solrozoCamContext).SetStockPlates(stockPlates, agiName, false);

                            // Restoring changes which nestings exist under this name, so the list
                            // is re-read before the sequenced search; filtering the old list would
                            // miss or repeat entities.
                            nestingEntityArray = solrozoCamNestingManager.GetNestingEntities(agiName).ToEntityEnumerable();
                        }

                        // search if a sequenced nesting exist
                        IEnumerable<IEntity> nestingDefaultSequenced = nestingEntityArray.Where(nesting => (nesting.EntityType.Key == "NESTING_DEFAULT_SEQUENCED"));
                        if (nestingDefaultSequenced.Count() > 0)
                        {
                            // if the workshop manager is no initialize
                            if (workshop == null)
                                // create the workshop manager for retrieving compatibility machines
                                workshop = ActcutWorkshopManager.Create();

                            // for each default sequenced parameter
                            foreach (IEntity entityDefaultSequenced in nestingDefaultSequenced)
                            {
                                // restore a default sequenced parameter to a sequence parameter
                                solrozoCamNestingManager.RestoreSequencedNesting(entityDefaultSequenced.GetFieldValueAsString("REF_SEQUENCE"), workshop, ref errorMessageList);

                                if ((errorMessageList != null) && (errorMessageList.Count > 0))
                                {
                                    string message = string.Join(System.Environment.NewLine, errorMessageList.Select(item => item.Message));
                                    RaiseSolrozoCAMError(message);
                                }
                            }

                            // Re-read again after the sequenced restore so the NESTING_TO_EDIT
                            // filter below sees the entities those restores produced.
                            nestingEntityArray = solrozoCamNestingManager.GetNestingEntities(agiName).ToEntityEnumerable();
                        }

                        // retrieve only nesting to edit entities
                        IEnumerable<IEntity> nestingToEditEntityArray = nestingEntityArray.Where(nesting => (nesting.EntityType.Key == "NESTING_TO_EDIT"));

                        // if nesting to edit exist, the sequence need to be added
                        if (nestingToEditEntityArray.Count() > 0)
                        {
                            // add the sequence on the given nesting
                            bReturn = TryEditNesting(partToProduceRefList, formatToUseRefList, solrozoCamCuttingMachine, nestingToEditEntityArray, ref remoteControlId, ref errorMessageList);

                            // When nothing is restored and no NESTING_TO_EDIT entity exists,
                            // remoteControlId stays null and the call ends as false further down
                            // even though no error was raised.
                            if ((errorMessageList != null) && (errorMessageList.Count > 0))
                            {
                                string message = string.Join(System.Environment.NewLine, errorMessageList.Select(item => item.Message));
                                RaiseSolrozoCAMError(message);
                            }
                        }
                    }
                    else
                    {
                        // Only when no nesting carries agiName is a fresh nesting created
                        // remotely; an existing name always goes through the restore and sequence
                        // path instead.
                        RemoteCreateNestingData nestingData = GetCreateNestingData(partToProduceRefList, agiName, solrozoCamCuttingMachine, stockPlates);

                        // call SolrozoCAM generator
                        if (nestingData != null)
                        {
                            // A WpmTaskException is only logged; remoteControlId then stays null,
                            // which makes the result false below without raising an error event.
                            try
                            {
                                remoteControlId = RemoteControl.CreateNesting(nestingData, ref errorMessageList);
                            }
                            catch (WpmTaskException exWpm)
                            {
                                Log.WriteLog(exWpm, $"Error during SendToNester at [RemoteControl].", "", false);
                            }
                        }
                    }

                    // From here both branches meet: remoteControlId holds whatever id the nesting
                    // or sequence request returned, or null.
                    Log.WriteLog(LogEventType.Debug, $"IRemoteControlId is {remoteControlId}", "", "");

                    // get the result from actcut status
                    bReturn = RemoteRequest(remoteControlId, errorMessageList, 0, null);

                    // if the result is ok
                    if (bReturn)
                    {
                        // if the remote control id is provided
                        if (remoteControlId != null)
                        {
                            // try to retrieve the list of nesting created
                            if (_nestingResponses.TryGetValue(remoteControlId, out IRemoteNestingResponse remoteResponse))
                            {
                                // A response stored as null still counts as found and is removed
                                // from sc, so the call can return true without renaming or
                                // previewing anything.
                                if (remoteResponse != null)
                                {
                                    // if the nesting list always exist
                                    if (remoteResponse.CreatedNestingIdList?.Count() > 0)
                                        // rename all new nesting with the right name
                                        solrozoCamNestingManager.RenameNestingList(remoteResponse.CreatedNestingIdList, agiName);
                                }

                                // Created nestings receive agiName so a later call with the same
                                // name finds them; modified ones keep their name and only get a
                                // fresh preview.
                                if (remoteResponse != null)
                                {
                                    // if the nesting list always exist
                                    if (remoteResponse.ModifiedNestingIdList?.Count() > 0)
                                        // force a preview of modified nesting
                                        solrozoCamNestingManager.ExportPreviewNestingList(remoteResponse.ModifiedNestingIdList);
                                }

                                // remove the remote control from list
                                _nestingResponses.Remove(remoteControlId);
                            }
                            else
                                bReturn = false;
                        }
                        else
                            bReturn = false;
                    }
                }

                // Logged only on the permitted path; a rejected call logs its own message instead.
                Log.WriteLog(LogEventType.Debug, $"SendToNester return {bReturn}", "", "");
            }
            else
            {
                // Another command is running, so nothing is touched and the method returns false,
                // the initial value of bReturn.
                string message = Language.HEADER_CURRENT_CALL_NOT_PERMIT;

                RaiseSolrozoCAMError(message);

                Log.WriteLog(LogEventType.Debug, $"SendToNester at {message}", "", "");
            }

            return bReturn;
        }

        /// <summary>
        /// Call this method to produce nestings on an SolrozoCAM workshop.
        /// </summary>
        /// <param name="nestingToSequenceList">Nesting to sequence.</param>
        /// <param name="nestingToEditList">Nesting to edit.</param>
        /// <param name="waitForExit">Wait for SolrozoCAM exit event.</param>
        /// <returns>Returns true if no errors occures.</returns>
        public bool SendToPathFinder(List<long> nestingToSequenceList, List<long> nestingToEditList, long waitForExit = 0)
        {
            // Set only when the call is refused.
            string message = null;

            // var for return
            bool result = true;

            // The counts print as empty when a list is null, since the null-conditional yields no
            // value.
            Log.WriteLog(LogEventType.Debug, $"Begin SendToPathFinder with {nestingToSequenceList?.Count} nesting to sequence and {nestingToEditList?.Count} nesting to edit", "", "");

            // test if the call is OK
            if (!base.IsCurrentCommandRun)
            {
                // reinitialize the error array
                ErrorMessageList = new ConcurrentBag<string>();

                // test if nesting to sequence or to edit is provide
                if (((nestingToSequenceList != null) && (nestingToSequenceList.Count > 0)) || ((nestingToEditList != null) && (nestingToEditList.Count > 0)))
                {
                    // build the list of exported nesting
                    List<long> nestingToExport = new List<long>();

                    // if the user provide a list of nesting
                    if (nestingToSequenceList != null)
                    {
                        // aded all nesting to export list
                        foreach (long refNesting in nestingToSequenceList)
                        {
                            // get entity from manager and not get from the ISolrozoCamContext
                            // because the user can export parameters not selected on context
                            IEntity nesting = _solrozoCamContext.Context.ToContext().EntityManager.GetEntity(refNesting, "NESTING_TO_EDIT");

                            // test if the nesting exist
                            if (nesting != null)
                            {
                                // The task is awaited at once with Wait, so entries are added one
                                // at a time on the list in input order; the task only moves the
                                // work off the calling thread.
                                Task.Run(() =>
                                {
                                    // add nesting to end edit
                                    nestingToExport.Add(nesting.Id);

                                    // set the task is ok
                                    result = true;
                                }).Wait();
                            }
                        }
                    }

                    // build nesting helper to manage export in SolrozoCAM
                    SolrozoCamNestingManager nestingManager = new SolrozoCamNestingManager(_solrozoCamContext);

                    // Nestings to edit are exported first and only the returned document reference
                    // is queued, unlike the sequencing list above, which queues the nesting
                    // reference itself.
                    if (nestingToEditList != null)
                    {
                        // add all nesting to export list
                        foreach (long refNesting in nestingToEditList)
                        {
                            // get nesting from ISolrozoCamContext
                            IEntity nesting = _solrozoCamContext.Context.ToContext().EntityManager.GetEntity(refNesting, "NESTING_TO_EDIT");

                            // test if the reference is exist
                            if (nesting != null)
                            {
                                // result is cleared by any failed export, so after the loop it
                                // reflects whether all succeeded.
                                Task.Run(() =>
                                {
                                    // get nesting from entity
                                    bool exported = nestingManager.ExportNesting(nesting, out var documentReferenced);

                                    // add the reference nesting to file list
                                    if (exported)
                                        nestingToExport.Add(documentReferenced);
                                    else
                                        result = false;
                                }).Wait();
                            }
                        }
                    }

                    // add event management
                    nestingManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;

                    // ask the exports of all newly referenced nesting documents
                    nestingManager.ExportDocumentList(nestingToExport);

                    // remove event management
                    nestingManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }

                // With both lists null or empty nothing is exported and result stays true.
                Log.WriteLog(LogEventType.Debug, $"SendToPathFinder return {result}", "", "");
            }
            else
            {
                // A refused call reports false, whereas an empty request above still returns true.
                result = false;
                message = Language.HEADER_CURRENT_CALL_NOT_PERMIT;

                RaiseSolrozoCAMError(message);

                Log.WriteLog(LogEventType.Debug, $"SolrozoCAM.SendToPathFinder at [" + message + "]", "", "");
            }

            return result;
        }

        #endregion
    }
}
