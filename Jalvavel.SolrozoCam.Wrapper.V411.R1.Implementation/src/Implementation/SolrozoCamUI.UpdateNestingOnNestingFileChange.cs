/*
 * These SolrozoCamUI members drive a CAM through SolrozoCamRemoteControl and keep the nesting
 * entities in step with it. UpdateNestingOnNestingFileChange copies the nesting file path and a
 * document code derived from it onto the first created nesting entity and saves it. EditNesting
 * switches the CAM user and waits for the reply, with one longer retry for ids in
 * dictSolidIndentifierByRemoteId. QueueNesting and ReQueueNesting send a sequence or edit command,
 * wait, add the nesting reference to the export list, and then require and consume a matching
 * entry in _dicSolrozoCamReplies. applyCondition filters stock plates and sorts them by size.
 */
using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{

    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        /// <summary>
        /// Update nesting location and document code if the user has moved it on nesting file
        /// </summary>
        /// <param name="nestingEditResponse"></param>
        /// <param name="currentPathToNesting"></param>
        /// <returns></returns>
        private bool UpdateNestingOnNestingFileChange(Solrozo.Base.Model.NestingTubeEditResponse nestingEditResponse, string currentPathToNesting)
        {
            // First() throws InvalidOperationException when CreatedNestingIdList is empty; only
            // the first created id is updated.
            var entityNesting = (SolrozoCamHelper.ToContext(_SolrozoCamContext.Context)).EntityManager.GetEntity(nestingEditResponse.CreatedNestingIdList.First(), RscSequencedNestingTube);
            // When no entity is found nothing is saved, yet the method still returns true.
            if (entityNesting != null)
            {
                // The document code is everything before the last '.', so "a.b.nst"
                // gives "a.b"; with no '.' the whole path is kept.
                int lastSlashIndex = currentPathToNesting.LastIndexOf('.');
                if (lastSlashIndex == -1)
                {
                    lastSlashIndex = currentPathToNesting.Length;
                }
                string documentCode = currentPathToNesting.Substring(0, lastSlashIndex);

                entityNesting.SetFieldValue(Core.SolrozoCamConstants.NESTING_DOCUMENT_CODE, documentCode);
                entityNesting.SetFieldValue(Core.SolrozoCamConstants.DRIVER_FILE_PATH, currentPathToNesting);

                entityNesting.Save();
            }
            return true;
        }

        /// <summary>
        /// Switches the CAM to the current user and sends it the edit nesting command
        /// </summary>
        /// <returns></returns>
        private bool EditNesting()
        {
            bool result = false;
            bool hasErrors = false;

            // ChangeUser fills messagesErrors, which is checked below and also passed on to
            // WaitForResponse.
            IRemoteControlId remoteControlId = this.SolrozoCamRemoteControl.ChangeUser((int)this._SolrozoCamUser.Id, out IErrorMessageList messagesErrors);

            Log.WriteLog(LogEventType.Information, string.Format("SendA", remoteControlId), "", "");

            if (messagesErrors != null && messagesErrors.Count > 0)
            {
                // All messages are joined one per line, logged and raised; hasErrors then skips
                // the wait, so the method returns false.
                string error = string.Join(Environment.NewLine, messagesErrors.Select(item => item.Message));

                Log.WriteLog(LogEventType.Exception, error, "", "");
                hasErrors = true;
                this.RaiseSolrozoCAMError(error);
            }

            if (hasErrors == false)
            {
                // The value is in thousandths of a second: 30 * 1000 = 30000 goes to
                // WaitForResponse, and 30000 / 1000 = 30 is shown in the timeout message.
                const int secsToTimeOut = 30 * 1000; // 30 seconds
                result = this.WaitForResponse(remoteControlId, messagesErrors, secsToTimeOut, null);
                if (result == false)
                {
                    string errorMessage = string.Format(Resources.Resources.SolrozoCamError_TimeOut, (secsToTimeOut / 1000)) + Environment.NewLine +
                                          Resources.Resources.SolrozoCamError_TimeOut_2;
                    // This timeout error is raised even when the retry below later succeeds.
                    this.RaiseSolrozoCAMError(errorMessage);

                    // A retry happens only for ids in dictSolidIndentifierByRemoteId; it waits on
                    // the same id for 300000, shown as five minutes.
                    if (this.dictSolidIndentifierByRemoteId.TryGetValue(remoteControlId, out _))
                    {
                        // Try again
                        const int longSecsTimeOut = 300 * 1000; //300 seconds (5 min)
                        result = this.WaitForResponse(remoteControlId, messagesErrors, longSecsTimeOut, null);
                        if (result == false)
                        {
                            errorMessage = Resources.Resources.SolrozoCamError_InitSolidIdentifier + Environment.NewLine +
                                           Resources.Resources.SolrozoCamError_InitSolidIdentifier_2;
                            this.RaiseSolrozoCAMError(errorMessage);
                        }
                    }
                }

                if (result)
                {
                    Log.WriteLog(LogEventType.Information, string.Format(Resources.Resources.Editing_Nesting, remoteControlId), "", "");
                }
            }

            return result;
        }
        
        /// <summary>
        /// Sends the nesting to the CAM to be sequenced and queues it for export
        /// </summary>
        /// <returns></returns>
        private bool QueueNesting(Wpm.Implement.Manager.IEntity nesting, long refNesting, List<long> nestingToExport, bool result)
        {
            IRemoteControlId remoteControlId = this.SolrozoCamRemoteControl.SequenceNesting(nesting, out IErrorMessageList messagesErrors);

            Log.WriteLog(LogEventType.Information, string.Format("Sequencing nesting {0}", remoteControlId), "", "");

            // The non-short-circuit & always runs the wait, even when the incoming result is
            // already false, and keeps that false.
            result = result & this.WaitForResponse(remoteControlId, messagesErrors, 0, null);

            if (result)
            {
                nestingToExport.Add(refNesting);
                // After a successful wait a reply must be stored under this id; a missing one
                // makes the result false, and a present one is removed.
                if (!_dicSolrozoCamReplies.TryGetValue(remoteControlId, out _))
                {
                    result = false;
                    return result;
                }
                _dicSolrozoCamReplies.Remove(remoteControlId);
            }
            return result;
        }

        private bool ReQueueNesting(IEntity nesting, long refNesting, List<long> nestingToExport, SolrozoCamNestingManager nestingManager, bool result)
        {
            IErrorMessageList messagesErrors = null;

            // Only a nesting whose type key is RscSequencedNestingTube is first restored to a cut
            // nesting through a new workshop manager.
            if ((nesting.EntityType.Key == RscSequencedNestingTube))
            {
                IActcutWorkshopManager workshopManager = ActcutWorkshopManager.Create();

                nestingManager.RestoreToCutNesting(nesting.DefaultValue, workshopManager, ref messagesErrors);

                // Restore errors are raised but do not stop the method; the entity is reloaded and
                // edited anyway.
                if (messagesErrors != null && messagesErrors.Count > 0)
                {
                    string error = string.Join(Environment.NewLine, messagesErrors.Select(item => item.Message));
                    
                    this.RaiseSolrozoCAMError(error);
                }

                // The entity is reloaded by refNesting after the restore; a null result skips the
                // edit and returns result unchanged.
                nesting = (SolrozoCamHelper.ToContext(this._SolrozoCamContext.Context)).EntityManager.GetEntity(refNesting,RscSequencedNestingTube);
            }

            if (nesting != null)
            {
                IRemoteControlId remoteControlId = this.SolrozoCamRemoteControl.EditSequencedNesting(nesting, ref messagesErrors);

                Log.WriteLog(LogEventType.Information, string.Format("Editing sequenced nesting {0}", remoteControlId), "", "");

                // As in QueueNesting, & keeps an incoming false while still waiting for this
                // reply.
                result = result & this.WaitForResponse(remoteControlId, messagesErrors, 0, null);

                if (result)
                {
                    nestingToExport.Add(refNesting);
                    // The edit reply is consumed the same way as in QueueNesting: a missing entry
                    // gives false, and a present one is removed.
                    if (!_dicSolrozoCamReplies.TryGetValue(remoteControlId, out _))
                    {
                        result = false;
                        return result;
                    }
                    _dicSolrozoCamReplies.Remove(remoteControlId);
                }
            }
            return result;
        }
        internal static IEnumerable<StockPlate> applyCondition(List<StockPlate> stockPlateList, Predicate<StockPlate> dorrevikCondition)
        {
            // The query is deferred, so it runs when enumerated. Plates passing the predicate sort
            // by Length, then by Width, both ascending: (2000,1000), (1000,1500) and (1000,1250)
            // come out as (1000,1250), (1000,1500), (2000,1000).
            return stockPlateList.Where(dorrevikPlt => dorrevikCondition(dorrevikPlt))
                                 .OrderBy(dorrevikPlt => dorrevikPlt.Length)
                                 .ThenBy(dorrevikPlt => dorrevikPlt.Width);
        }
    }
}
