/*
 * Drives an external CAM editor through _activeInterface. Each remote call returns a remote
 * control id and an error message list, and WaitProcess then decides whether that call succeeded.
 * Results of sequencing are read from _dictionaryResponsesNesting. A second, longer wait depends
 * on an entry in _dictionaryResponseNestingId. The file also writes an origin value onto a created
 * tube nesting, and filters and sorts stock plates.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using Jalvavel.SolrozoCam.Wrapper.Model;
    using Jalvavel.Solrozo.Base.Enums;
    using Jalvavel.Solrozo.Base.Model;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using Actcut.ActcutRemoteControl;
    using Wpm.Implement.Manager;
    using global::Solrozo.BaseUI.ErrorMessage;

    using StockPlate = Jalvavel.Solrozo.Base.Model.StockPlate;

    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        #region protected methods

        /// <summary>
        /// Loads the 3D cutting machine for nesting.Id and converts it to a machine entity. It then
        /// opens one of three editors, chosen by rscEditorTypeAction, and returns whatever
        /// WaitProcess reports for that call with a timeout argument of 0.
        /// </summary>
        private bool HandleRemoteResourceModel(SolrozoCamCuttingMachine nesting, RscEditorTypeAction rscEditorTypeAction)
        {
            IEntity resource = null;
            var isSuccess = true;

            Log.WriteLog(LogEventType.Information, string.Format("SolrozoCam3DCuttingMachineManager", nesting, rscEditorTypeAction), "", "");
            resource = SolrozoCamHelper.ToCutMachine(new SolrozoCam3DCuttingMachineManager(_solrozoCamContext).GetCut3DMachine(nesting.Id)).MachineEntity;

            // A machine entity whose Id is -1 returns false here, before any editor is opened or
            // waited on.
            if ((resource.Id == -1))
            {
                return false;
            }

            string editorErrorMsg;
            IRemoteControlId edtitorRemoteId = null;
            IErrorMessageList editorMessageList;
            // Only SequenceTubes passes a message key to WaitProcess. EdtingPath and any action
            // not listed here fall through to EditResource3D with no message key.
            switch (rscEditorTypeAction)
            {
                case RscEditorTypeAction.SequenceTubes:
                    editorErrorMsg = "MSG_FORMYOUR3DMACHINECAMCKECKTHEMEASURE";
                    edtitorRemoteId = _activeInterface.EditResource3DParameters(resource, out editorMessageList);
                    break;
                case RscEditorTypeAction.ReloadingList:
                    editorErrorMsg = null;
                    edtitorRemoteId = _activeInterface.EditResource3DInfo(resource, out editorMessageList);
                    break;

                case RscEditorTypeAction.EdtingPath:
                default:
                    editorErrorMsg = null;
                    edtitorRemoteId = _activeInterface.EditResource3D(resource, out editorMessageList);
                    break;
            }

            Log.WriteLog(LogEventType.Information, string.Format("Status: {0}", edtitorRemoteId), "", "");

            // WaitProcess receives the same message list that the chosen editor call filled
            // through its out parameter.
            isSuccess = WaitProcess(edtitorRemoteId, editorMessageList, 0, editorErrorMsg);
            Log.WriteLog(LogEventType.Information, string.Format("Status: {0}", isSuccess), "", "");
            return isSuccess;
        }

        /// <summary>
        /// Updates the first id in CreatedNestingIdList as a TubeNesting entity. First() throws if
        /// that list is empty. The method returns true even when no entity is found and nothing is
        /// saved.
        /// </summary>
        private bool HandleUpdateCutmachineOrigin(NestingTubeEditResponse tubeEditorResponse, string originValue)
        {
            var entity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(tubeEditorResponse.CreatedNestingIdList.First(), "TubeNesting");

            if (entity != null)
            {
                // The machine origin keeps only the text before the first dot, while the option
                // origin keeps the full value. For example, "12.5" stores "12" and "12.5"; "7" has
                // no dot, so the whole string is used and both fields get "7".
                var indexOfDot = originValue.IndexOf('.');

                if (indexOfDot == -1)
                {
                    indexOfDot = originValue.Length;
                }

                var currentNestingOrigin = originValue.Substring(0, indexOfDot);

                entity.SetFieldValue("TubeNesting.CuttingMachine.Origin", currentNestingOrigin);
                entity.SetFieldValue("TubeNesting.Option.Origin", originValue);
                entity.Save();
            }

            return true;
        }

        #endregion

        #region methods

        /// <summary>
        /// Keeps the plates the predicate accepts and sorts them by Length, then by Width, both
        /// ascending. The query is deferred, so it runs when the caller enumerates it, and any
        /// changes made to stockPlateList before then are included.
        /// </summary>
        internal static IEnumerable<StockPlate> GetFilteredWeedingStocks(List<StockPlate> stockPlateList, Predicate<StockPlate> dorrevikCondition)
        {
            var filteredDORREVIKList = stockPlateList.Where(dorrevikPlt => dorrevikCondition(dorrevikPlt));

            return filteredDORREVIKList.OrderBy(dorrevikPlt => dorrevikPlt.Length).ThenBy(dorrevikPlt => dorrevikPlt.Width);
        }

        /// <summary>
        /// Switches the remote user to _solrozoCamUser.Id. It stops with an error if the call
        /// reports any messages; otherwise it waits up to 30 seconds for the change to complete.
        /// </summary>
        private bool PostSolrozoCamNestingEditor()
        {
            var result = true;
            IRemoteControlId remoteControlId = _activeInterface.ChangeUser((int)_solrozoCamUser.Id, out var errorMessageList);

            Log.WriteLog(LogEventType.Information, string.Format("Called user change {0}", remoteControlId), "", "");
            // Any returned message raises an error and skips every wait below, so the method
            // returns false.
            if ((errorMessageList != null) && (errorMessageList.Count > 0))
            {
                string errorMessages = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));

                Log.WriteLog(LogEventType.Error, errorMessages, "", "");

                result = false;

                RaiseSolrozoCAMError(errorMessages);

            }

            if (result)
            {
                // The timeout is in milliseconds; the error text divides by 1000 to show 30
                // seconds.
                var timeout = 30 * 1000;

                result = WaitProcess(remoteControlId, errorMessageList, timeout, null);

                if (result == false)
                {
                    var errorMessage = string.Format("Unable to get a response from 3DMachine Model Editor within {0} seconds.", timeout / 1000);
                    errorMessage = errorMessage + Environment.NewLine + "Please try again.";

                    RaiseSolrozoCAMError(errorMessage);

                    // A second, longer wait of 300 seconds happens only when the remote id is
                    // already keyed in _dictionaryResponseNestingId. Otherwise the first failure stands.
                    if (_dictionaryResponseNestingId.TryGetValue(remoteControlId, out var _))
                    {
                        timeout = 300 * 1000;

                        result = WaitProcess(remoteControlId, errorMessageList, timeout, null);

                        if (result == false)
                        {
                            errorMessage = "Steel Plate Nesting Editor is not responding." + Environment.NewLine + "Please delete branch nestings that are not used.";
                            RaiseSolrozoCAMError(errorMessage);
                        }
                    }
                }
                // Logs the editor call only when one of the waits succeeded.
                if (result)
                {
                    Log.WriteLog(LogEventType.Information, string.Format("Called SolrozoCAM nesting editor for bom:{0}", remoteControlId), "", "");
                }
            }

            return result;
        }

        /// <summary>
        /// Asks the remote side to sequence the nesting and waits with a timeout argument of 0.
        /// </summary>
        private bool SequenceBomsAndReturnNestingsToExport(IEntity nesting, long refNesting, List<long> nestingToExport)
        {
            var result = true;
            IRemoteControlId remoteControlId = _activeInterface.SequenceNesting(nesting, out var errorMessageList);
            IRemoteNestingResponse remoteNestingResponse;

            Log.WriteLog(LogEventType.Information, string.Format("Failed to create a bom sequence: {0}", remoteControlId), "", "");

            // Because result starts as true, this is simply the outcome of WaitProcess.
            result = result & WaitProcess(remoteControlId, errorMessageList, 0, null);

            if (result)
            {
                // refNesting is added before the response lookup, so it remains in nestingToExport
                // even when a missing response makes the method return false.
                nestingToExport.Add(refNesting);

                if (!_dictionaryResponsesNesting.TryGetValue(remoteControlId, out remoteNestingResponse))
                {
                    result = false;

                }
                else
                {
                    // The stored response is removed once it is found, so the same remote id will
                    // not match again.
                    _dictionaryResponsesNesting.Remove(remoteControlId);
                }
            }

            return result;
        }

        #endregion
    }
}
