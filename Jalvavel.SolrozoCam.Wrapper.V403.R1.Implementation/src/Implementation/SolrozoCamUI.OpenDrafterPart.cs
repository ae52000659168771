/*
 * Opens an external editing session for a part, an offcut or the nestings found under a named AGI,
 * waits for each remote request to finish, and then exports preview output for whatever was
 * edited. All three methods follow the same pattern. They first check the shared started flag and
 * replace ErrorMessageList with an empty bag. Next they send the edit through
 * gkRemoteControlAccess and pass the returned request id and error list to
 * WaitForSendRequestResult. The preview export runs only when that wait reports success.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;


using Actcut.TubeModelManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.SolidIdentifierManager;
using Actcut.NestingManager;
using Actcut.TubeNestingManager;
using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Actcut.TubeModelManagerUI;

using Solrozo.BaseUI.ErrorMessage;

using Wpm.Implement.Manager;
using Wpm;
using Wpm.Implement;

using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

using Jalvavel.SolrozoCam.Wrapper;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using System.Collections.Concurrent;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
using IEntity = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity;
using Entity = Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam.Entity;


namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {



        /// <summary>
        /// Wrapper to open the drafter from a PARTLIST
        /// </summary>
        /// <remarks>
        /// Drafter
        /// </remarks>
        /// <param name="solrozoPart">The part to export</param>
        /// <param name="emfFile">Eventually a file to pass that will be used for the tag preview</param>
        public bool OpenDrafterPart(IEntity solrozoPart, string emfFile)
        {
            // _cmntModel receives the request id from the remote edit call, and _schemaError is
            // filled through the out parameter. Both are only consumed by
            // WaitForSendRequestResult. _schemaErrorAsString is used only in the not-ready branch.
            IRemoteControlId _cmntModel;
            IErrorMessageList _schemaError = null;
            string _schemaErrorAsString;

            Log.WriteLog(LogEventType.Debug, string.Format("DPP: Input: {0}", solrozoPart), "", "");

            bool returnValue = true;

            // When the editor is not ready, the error is raised through RaiseSolrozoCAMError and
            // false is returned without opening anything.
            if (adtgSolrozoCamUIStarted)
            {
                // Clear the error List
                ErrorMessageList = new ConcurrentBag<string>();

                // The part's ID field is read before the edit and read again after the wait. A
                // differing value is what this method treats as evidence that the edit session
                // produced a new part.
                if (solrozoPart != null)
                {
                    //Initial Part check
                    int oldPartId = SolrozoCamHelper.ToEntity(solrozoPart).GetFieldValueAsInt("ID");
                    //Run the script server
                    _cmntModel = gkRemoteControlAccess.EditMachinablePart(SolrozoCamHelper.ToEntity(solrozoPart), out _schemaError);


                    // A false result here short-circuits the ID comparison below, so no preview is
                    // exported for a failed request.
                    returnValue = WaitForSendRequestResult(_cmntModel, _schemaError);
                    Log.WriteLog(LogEventType.Debug, string.Format("DPP: EdiMachinablePart: {0}", _cmntModel), "", "");

                    // Check part id
                    if (returnValue && oldPartId != SolrozoCamHelper.ToEntity(solrozoPart).GetFieldValueAsInt("ID"))
                    {
                        // This is reached only when the request succeeded and the ID changed. The
                        // export works on a new Entity wrapper built from the part's current
                        // state, not on the caller's IEntity.
                        SolrozoCamPartManager _partManager = new SolrozoCamPartManager(gkSolrozoCamContext, null);

                        Entity newPart = new Entity(SolrozoCamHelper.ToEntity(solrozoPart));
                        // emfFile is handed through unchanged, and the export's boolean becomes
                        // the method's final result.
                        returnValue = _partManager.PartExportPreview(newPart, emfFile);
                    }
                    else
                    {
                        // This branch covers both a failed wait and an unchanged ID. For example,
                        // if the ID is 42 before the edit and still 42 after a successful wait,
                        // the method returns false without exporting anything.
                        returnValue = false;
                    }

                }

                Log.WriteLog(LogEventType.Debug, string.Format("DPP: Return value prior to return: {0}", returnValue), "", "");
            }
            else
            {
                // The not-ready path has the same form in all three methods: false, the shared
                // not-ready message raised as an error, and a debug log entry.
                returnValue = false;
                _schemaErrorAsString = SolrozoCamWrapperInterface.NewDrafterIsNotReadyMessage;
                RaiseSolrozoCAMError(_schemaErrorAsString);
                Log.WriteLog(LogEventType.Debug, string.Format("DPP: New drafter is not ready: {0}", _schemaErrorAsString), "", "");
            }
            return returnValue;

        }


        /// <summary>
        /// Wrapper to open the drafter from an OFFCUT
        /// </summary>
        /// <remarks>
        /// Nesting
        /// </remarks>
        /// <param name="solrozoOffcut">An offcut IEntity from Solrozo</param>
        public bool OpenDrafterOffcut(IEntity solrozoOffcut)
        {
            IRemoteControlId _cmntModel;
            IErrorMessageList _schemaError = null;
            string _schemaErrorAsString = null;

            Log.WriteLog(LogEventType.Debug, string.Format("DPO: Input: {0}", solrozoOffcut), "", "");

            bool returnValue = true;

            if (adtgSolrozoCamUIStarted)
            {
                // Clear the error List
                ErrorMessageList = new ConcurrentBag<string>();

                if (solrozoOffcut != null)
                {
                    // Unlike the part path, no ID check is made here, so the offcut's identity is
                    // taken as stable across the edit.
                    _cmntModel = gkRemoteControlAccess.EditOffcut(SolrozoCamHelper.ToEntity(solrozoOffcut), out _schemaError);

                    returnValue = WaitForSendRequestResult(_cmntModel, _schemaError);
                    Log.WriteLog(LogEventType.Debug, string.Format("DPO: EditOffcut / EditNS: {0}", _cmntModel), "", "");

                    if (returnValue)
                    {
                        // The static export returns a string. Any non-empty value counts as
                        // success, while null or empty turns the result to false. It is attempted
                        // only after a successful wait.
                        returnValue = !string.IsNullOrEmpty(SolrozoCamNestingManager.ExportOffcutDprAndPreview(SolrozoCamHelper.ToEntity(solrozoOffcut), null));
                    }
                }

                Log.WriteLog(LogEventType.Debug, string.Format("DPO: Return value prior to return: {0}", returnValue), "", "");
            }
            else
            {
                returnValue = false;
                _schemaErrorAsString = SolrozoCamWrapperInterface.NewDrafterIsNotReadyMessage;
                RaiseSolrozoCAMError(_schemaErrorAsString);
                Log.WriteLog(LogEventType.Debug, string.Format("DPO: New drafter is not ready: {0}", _schemaErrorAsString), "", "");
            }

            return returnValue;
        }
        /// <summary>
        /// Wrapper to open drafter from an AGI
        /// </summary>
        /// <param name="agiName">The agi to open</param>
        /// <param name="waitForExit">An Optional long value</param>
        public bool OpenDrafterAgi(string agiName, long waitForExit = 0)
        {

            IRemoteControlId _cmntModel;
            IErrorMessageList _schemaError = null;
            string _schemaErrorAsString;

            Log.WriteLog(LogEventType.Debug, "DPA Input: " + agiName + ",0", "", "");

            bool returnValue = true;

            if (adtgSolrozoCamUIStarted)
            {
                // Clear the error List
                ErrorMessageList = new ConcurrentBag<string>();

                if (!string.IsNullOrEmpty(agiName))
                {
                    // One manager built on the shared context serves two steps: looking up the
                    // nestings for the AGI name, and later exporting previews for the collected
                    // IDs.
                    SolrozoCamNestingManager nestingManager = new SolrozoCamNestingManager(gkSolrozoCamContext);

                    IEnumerable<Wpm.Implement.Manager.IEntity> nestingList = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));

                    if (nestingList != null && nestingList.Count() > 0)
                    {
                        // This list collects the Id32 value of each nesting whose edit is
                        // accepted, and is passed as a batch to the preview export after the loop.
                        List<int> ListOfNestingListToDo = new List<int>();
                        foreach (Wpm.Implement.Manager.IEntity nesting in nestingList)
                        {
                            _cmntModel = gkRemoteControlAccess.EditToolingNesting(nesting, out _schemaError);

                            // The &= makes returnValue sticky. Once any nesting's request fails it
                            // stays false for the rest of the loop and for the method's result.
                            returnValue &= WaitForSendRequestResult(_cmntModel, _schemaError);
                            Log.WriteLog(LogEventType.Debug, string.Format("DP Ret Value: CheckCModelResult: {0}", _cmntModel), "", "");

                            // Because this tests the accumulated flag and not the current request
                            // alone, collection stops at the first failure. With three nestings
                            // where the second fails, only the first ID is collected. The third is
                            // still sent for editing but is not added.
                            if (returnValue)
                            {
                                ListOfNestingListToDo.Add(nesting.Id32);
                            }
                        }

                        // The preview export runs once for the whole batch, and only when at least
                        // one nesting was collected.
                        if (ListOfNestingListToDo.Count > 0)
                        {
                            nestingManager.ExportPreviewNestingList(ListOfNestingListToDo);
                        }
                    }
                }

                Log.WriteLog(LogEventType.Debug, string.Format("DPA Return value prior to return: {0}", returnValue), "", "");
            }
            else
            {
                returnValue = false;
                _schemaErrorAsString = SolrozoCamWrapperInterface.NewDrafterIsNotReadyMessage;
                RaiseSolrozoCAMError(_schemaErrorAsString);
                Log.WriteLog(LogEventType.Debug, string.Format("DPA New drafter is not ready: {0}", _schemaErrorAsString), "", "");
            }


            return returnValue;


        }

    }
}
