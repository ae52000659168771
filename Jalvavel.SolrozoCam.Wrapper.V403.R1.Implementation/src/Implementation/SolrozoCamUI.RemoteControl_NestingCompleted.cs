/*
 * Handles remote-control completion callbacks and builds the nesting requests sent to the remote
 * CAM. Each completion handler first logs the response through WriteTrace, which also fills
 * ErrorMessageList, and then drops the finished id from gkRemoteControlIdList so it is no longer
 * tracked as pending. The nesting handler also stores the response, or null, in
 * gkListRemoteControlCompositeNestingResponse for later collection. CreateNestingData and
 * EditNestingData turn part ids, stock ids and a cutting machine into request models, returning
 * null as soon as any lookup comes back empty. EditNestingBlockingFiver sends an edit request and
 * reports whether the call counted as having gone through.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        #region 2. Private

        /// <summary>
        /// Only SUCCESS responses that really are IRemoteNestingResponse are stored. A SUCCESS
        /// response of another type stores nothing, and any status other than SUCCESS or Failed
        /// stores nothing either. In every case the id is then removed from the pending list.
        /// </summary>
        private void RemoteControl_NestingCompleted(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace(Resources.IDS_COMPLETE_MESSAGE, id, response);

            if (response.Status == RemoteStatus.SUCCESS)
            {
                var nestingResponse = response as IRemoteNestingResponse;
                if (nestingResponse != null)
                {
                    gkListRemoteControlCompositeNestingResponse.Add(id, nestingResponse);
                }
            }
            else if (response.Status == RemoteStatus.Failed)
            {
                gkListRemoteControlCompositeNestingResponse.Add(id, null); // 실패한 경우는 Log 기록한다. 현재 네스팅 완료가 Blocking 코드로 바뀌어서 추가하는 코드
            }

            // TryRemove on a concurrent collection returns false instead of throwing when the id
            // is already gone, so the result is discarded on purpose.
            _ = gkRemoteControlIdList.TryRemove(id, out IRemoteControlId _);
        }

        /// <summary>
        /// This and the three numbering and riser handlers below share the same two steps: log the
        /// response, then stop tracking the id. They keep no response.
        /// </summary>
        private void RemoteControl_ViewMarkNumberingCompleted(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace(Resources.IDS_COMPLETE_MESSAGE, id, response);

            _ = gkRemoteControlIdList.TryRemove(id, out IRemoteControlId _);
        }

        private void RemoteControl_ViewRiserExecutionCompleted(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace(Resources.IDS_COMPLETE_MESSAGE, id, response);

            _ = gkRemoteControlIdList.TryRemove(id, out IRemoteControlId _);
        }

        private void RemoteControl_ViewRiserNumberingCompleted(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace(Resources.IDS_COMPLETE_MESSAGE, id, response);

            _ = gkRemoteControlIdList.TryRemove(id, out IRemoteControlId _);
        }

        private void RemoteControl_ViewTagNumberingCompleted(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace(Resources.IDS_COMPLETE_MESSAGE, id, response);

            _ = gkRemoteControlIdList.TryRemove(id, out IRemoteControlId _);
        }

        private void RemoteControl_ViewNumberingCompleted(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace(Resources.IDS_COMPLETE_MESSAGE, id, response);

            _ = gkRemoteControlIdList.TryRemove(id, out IRemoteControlId _);
        }

        /// <summary>
        /// Each status picks a pair of resource strings, one formatted for the log and one appended
        /// to ErrorMessageList, both filled with the id and the action name. All three branches log
        /// at Error level.
        /// </summary>
        private void WriteTrace(string actionName, IRemoteControlId id, IRemoteResponse response)
        {
            if (response.Status == RemoteStatus.SUCCESS)
            {
                Log.WriteLog(LogEventType.Error, string.Format(Resources.WRITE_TRACE_FAIL_MESSAGE1, id, actionName));
                ErrorMessageList.Add(string.Format(Resources.ERRORMESSAGE_FAIL, id, actionName));
            }
            else if (response.Status == RemoteStatus.Failed)
            {
                Log.WriteLog(LogEventType.Error, string.Format(Resources.WRITE_TRACE_CANCEL_MESSAGE1, id, actionName));
                ErrorMessageList.Add(string.Format(Resources.ERRORMESSAGE_CANCEL, id, actionName));
            }
            else
            {
                // For any status other than SUCCESS or Failed, a summary line and the remote's own
                // messages are added to ErrorMessageList only when the response carries at least
                // one message. With an empty list, only the log line is written.
                Log.WriteLog(LogEventType.Error, string.Format(Resources.ERRORMESSAGE_UNKNOWNERRR, id, actionName));

                if (response.ErrorMessageList.Count > 0)
                {
                    ErrorMessageList.Add(string.Format(Resources.ERRORMESSAGE, id, actionName));

                    foreach (IErrorMessage em in response.ErrorMessageList)
                    {
                        Log.WriteLog(LogEventType.Error, "Wrapper errormessagelist : " + em.Message);
                        ErrorMessageList.Add(em.Message);
                    }
                }
            }
        }

        #endregion 2. Private

        #region 3. Public

        /// <summary>
        /// base.Dispose and Unsubscribe run first. The remote control is closed only when the UI
        /// was started, the rk flag is set and the instance exists, and any exception from Close is
        /// swallowed so disposal still completes.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            Unsubscribe();

            if (gkSolrozoCamUIStarted)
            {
                if (rk)
                {
                    if (gkRemoteControl != null)
                    {
                        try
                        {
                            gkRemoteControl.Close();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when there are no stock plates, no resolvable stock or part entities, no
        /// cut machine, or no material on the first part. Callers must treat null as "nothing to
        /// nest".
        /// </summary>
        private RemoteCreateNestingData CreateNestingData(List<long> entities, string reference, SolrozoCamCuttingMachine cuttingMachine, List<StockPlate> stockPlates)
        {
            if (stockPlates == null || stockPlates.Count == 0)
            {
                return null;
            }

            // A null Priority sorts as 9999, after any explicit priority below that. GroupBy keeps
            // the order in which keys first appear, so the groups come out in ascending priority.
            // For example, plates with priorities 1 and null form group 1 first, then group 9999.
            List<StockPlate> orderedStockPlates = stockPlates.OrderBy(plt => plt.Priority ?? 9999).ToList();
            IEnumerable<IGrouping<int, StockPlate>> orderedStockPlateGroup = orderedStockPlates.GroupBy(st => st.Priority ?? 9999);

            List<StockPlate> newList = new List<StockPlate>();

            // Within each priority group, the first four filters place remnant sheets before new
            // sheets, then coils, then prepierced plates.
            foreach (var group in orderedStockPlateGroup)
            {
                newList.AddRange(group.ToList().Where(dorrevikPlt => dorrevikPlt.StockType == StockType.RemaindSheet));

                newList.AddRange(group.ToList().Where(dorrevikPlt => dorrevikPlt.StockType == StockType.NewSheet));

                newList.AddRange(group.ToList().Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Coil));

                newList.AddRange(group.ToList().Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Prepierced));

                newList.AddRange(group.ToList().Where(dorrevikPlt => dorrevikPlt.StockType != StockType.Sobit));
            }

            // The ordered list is turned into stock reference ids and then into entities. Either
            // step yielding nothing aborts with null.
            SolrozoCamStockManager solrozoCamStockManager = new SolrozoCamStockManager(gkSolrozoCamContext);
            List<long> stockPlateRefList = solrozoCamStockManager.GetSolrozoCamStockPlateRefList(newList);
            if (stockPlateRefList == null || stockPlateRefList.Count == 0)
            {
                return null;
            }

            IEnumerable<IEntity> stockPlateEntities = solrozoCamStockManager.GetEntityListFromGuid(stockPlateRefList);
            if (stockPlateEntities == null || stockPlateEntities.Count() == 0)
            {
                return null;
            }

            // Only the machine's id is used for the lookup. The resulting machine supplies both
            // the machine entity and the default cut condition below.
            Actcut.ResourceManager.ICutMachine cutMachine = new SolrozoCamCuttingMachineManager(gkSolrozoCamContext).GetCutMachine(cuttingMachine.Id).ToCutMachine();
            if (cutMachine == null)
            {
                return null;
            }

            IEnumerable<IEntity> partEntities = GetSolrozoCamEntities(entities, cuttingMachine);
            if (partEntities == null || partEntities.Count() == 0)
            {
                return null;
            }

            // The material is read from the first part only, so every part in the request is
            // treated as sharing that material.
            IEntity material = partEntities.First().GetFieldValueAsEntity(ConstCutMachine.MATERIAL);
            if (material == null)
            {
                return null;
            }

            IEntity cutCondition = cutMachine.CutMachineInfo.GetDefaultCondition(material);

            RemoteCreateNestingData requestModel = new RemoteCreateNestingData
            {
                Reference = reference,
                CutMachineEntity = cutMachine.MachineEntity,
                CutConditionEntity = cutCondition,
                MaterialEntity = material
            };

            foreach (IEntity partEntity in partEntities)
            {
                requestModel.AddPart(partEntity);
            }

            // Each stock entity is matched back to a plate whose Id, as a string, equals the
            // entity's DefaultValue. A match passes that plate's quantity and four gaps, and an
            // unmatched entity is added with AddFormat's defaults.
            foreach (IEntity stockPlateEntity in stockPlateEntities)
            {
                StockPlate tempStockPlate = null;

                if (tempStockPlate == null)
                {
                    tempStockPlate = newList.FirstOrDefault(format => string.Equals(format.Id.ToString(), stockPlateEntity.DefaultValue));
                }

                if (tempStockPlate != null)
                {
                    requestModel.AddFormat(stockPlateEntity, tempStockPlate.Quantity, tempStockPlate.GapLeft, tempStockPlate.GapRight, tempStockPlate.GapTop, tempStockPlate.GapBottom);
                }
                else
                {
                    requestModel.AddFormat(stockPlateEntity);
                }
            }

            return requestModel;
        }

        /// <summary>
        /// Unlike CreateNestingData, stock entities come straight from guidList with no priority
        /// ordering. Parts, formats and existing nestings are added in that order.
        /// </summary>
        private RemoteEditNestingData EditNestingData(List<long> entities, List<long> guidList, SolrozoCamCuttingMachine cuttingMachine, IEnumerable<IEntity> nestingDatas)
        {
            IEnumerable<IEntity> stockEntities = GetSolrozoCmStockEntities(guidList);
            if (stockEntities == null || stockEntities.Count() == 0)
            {
                return null;
            }

            // The cut machine is looked up only to confirm it exists. It is not placed in the
            // request.
            if (new SolrozoCamCuttingMachineManager(gkSolrozoCamContext).GetCutMachine(cuttingMachine.Id).ToCutMachine() == null)
            {
                return null;
            }

            IEnumerable<IEntity> partEntities = GetSolrozoCamEntities(entities, cuttingMachine);
            if (partEntities == null || partEntities.Count() == 0)
            {
                return null;
            }

            RemoteEditNestingData requestModel = new RemoteEditNestingData();

            foreach (IEntity partEntity in partEntities)
            {
                requestModel.AddPart(partEntity);
            }

            foreach (IEntity stockEntity in stockEntities)
            {
                requestModel.AddFormat(stockEntity);
            }

            // nestingDatas is enumerated without a null check, so callers must pass a non-null
            // sequence.
            foreach (IEntity nestingData in nestingDatas)
            {
                requestModel.AddNesting(nestingData);
            }

            return requestModel;
        }

        /// <summary>
        /// A new stock manager is created on the shared context for each call.
        /// </summary>
        private IEnumerable<IEntity> GetSolrozoCmStockEntities(List<long> guidList)
        {
            SolrozoCamStockManager solrozoCamStockManager = new SolrozoCamStockManager(gkSolrozoCamContext);
            return solrozoCamStockManager.GetEntityListFromGuid(guidList);
        }

        /// <summary>
        /// The part manager is built with the cutting machine, so part lookup depends on the
        /// machine as well as on the ids.
        /// </summary>
        private IEnumerable<IEntity> GetSolrozoCamEntities(List<long> entities, SolrozoCamCuttingMachine cuttingMachine)
        {
            SolrozoCamPartManager solrozoCamPartManager = new SolrozoCamPartManager(gkSolrozoCamContext, cuttingMachine);
            return solrozoCamPartManager.GetEntityListFromGuid(entities);
        }

        /// <summary>
        /// Maps a language to a culture code, falling back to "EN" for any value not listed. Both
        /// ANGLAIS_US and the default give "EN", while ANGLAIS gives "EN-GB".
        /// </summary>
        private string GetLanguageFileName(Langue language)
        {
            string installPath = "EN";

            switch (language)
            {
                case Langue.JAPONAIS:
                    installPath = "JA";
                    break;
                case Langue.COREEN:
                    installPath = "KO";
                    break;
                case Langue.CHINOIS:
                    installPath = "ZH-CN";
                    break;
                case Langue.ANGLAIS_US:
                    installPath = "EN";
                    break;
                case Langue.CHINOIS_TRADITION:
                    installPath = "ZH-TW";
                    break;
                case Langue.ANGLAIS:
                    installPath = "EN-GB";
                    break;
                // This case and the next match integer values cast to Langue rather than named
                // members.
                case (Langue)16: // CSY (Czech): another version's language, in no Langue member here (chosen value, as 040's Czech)
                    installPath = "CS";
                    break;
                case (Langue)23: // FIN (Finnish): another version's language, in no Langue member here (chosen value)
                    installPath = "FI";
                    break;
                case Langue.FRANCAIS:
                    installPath = "FR";
                    break;
                case Langue.ALLEMAND:
                    installPath = "DE";
                    break;
                case Langue.PORTUGAIS:
                    installPath = "PT-BR";
                    break;
                case Langue.ITALIEN:
                    installPath = "IT";
                    break;
                case Langue.ESPAGNOL:
                    installPath = "ES";
                    break;
            }
            return installPath;
        }

        /// <summary>
        /// Raises the started event with the process id and does nothing when no handler is
        /// attached.
        /// </summary>
        protected void RaiseSolrozoCAMStarted(int processId)
        {
            // Copying the delegate to a local means the null check and the call use the same
            // handler list, even if a handler is removed in between.
            Started SolrozoCAMStarted = this.gkStartedEventHandler;

            if (SolrozoCAMStarted == null)
                return;
            SolrozoCAMStarted(processId);
        }

        /// <summary>
        /// Edit Nesting 진행 시 블록킹 된 필버 코드를 붙임.
        /// </summary>
        /// <param name="entities">작업 대상 SolrozoCAMEntity 리스트</param>
        /// <param name="guidList">형상이 위치할 SolrozoCAMFormat Guid 리스트</param>
        /// <param name="cuttingMachine">작업 대상 SolrozoCAMCuttingMachine 데이터</param>
        /// <param name="nestingDatas">SolrozoCAMEntity 형상에 대한 작업 위치 정보 데이터</param>
        /// <param name="assistantId">CCPA 파라미터 변수</param>
        /// <param name="errorMessageList">CCPA 파라미터 변수</param>
        private bool EditNestingBlockingFiver(List<long> entities, List<long> guidList, SolrozoCamCuttingMachine cuttingMachine, IEnumerable<IEntity> nestingDatas, ref IRemoteControlId assistantId, ref IErrorMessageList errorMessageList)
        {
            // The result is true when EditNesting returns normally, or when it throws a
            // WpmTaskException with the HResult checked below. Any other WpmTaskException gives
            // false, and other exception types propagate to the caller.
            bool isBlockingFiverUsed = false;

            // requestModel is passed on as returned, without a null check.
            IRemoteEditNestingData requestModel = EditNestingData(entities, guidList, cuttingMachine, nestingDatas);

            try
            {
                // assistantId and errorMessageList are set through ref by the remote call. If it
                // throws, assistantId keeps the value the caller passed in.
                assistantId = gkRemoteControlAccess.EditNesting(requestModel, ref errorMessageList);
                isBlockingFiverUsed = true;
            }
            catch (WpmTaskException ex)
            {
                // Only this exact HResult is treated as if the call went through. Every other
                // HResult leaves the result false.
                if (ex.HResult == -2146233088)
                {
                    isBlockingFiverUsed = true;
                }
            }

            return isBlockingFiverUsed;
        }
        #endregion 3. Public
    }
}
