/*
 * Handles the replies of a remote-controlled CAM session and builds the nesting requests sent to
 * it. Each On…Response handler passes its reply to ShowResponse, which writes log lines and fills
 * ErrorMessageList according to the reply status, and then removes the request id from
 * _artifactIds. The nesting-created handler also records the reply in _nestingResponses.
 * GetCreateNestingData and GetEditNestingData gather parts, stock plates and the cutting machine
 * into remote request objects, returning null as soon as any piece is missing. TryEditNesting
 * sends edit data through RemoteControl, and Dispose unhooks events and may close the remote
 * control.
 */
using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Actcut.CommonModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.TubeModelManager;
using Actcut.TubeModelManagerUI;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        #region Event Implementation #####

        /// <summary>
        /// Reports the drawing-creation reply and then stops tracking its id; the reply object
        /// itself is not stored.
        /// </summary>
        private void OnDrawingCreatedResponse(IRemoteControlId id, IRemoteResponse response)
        {
            ShowResponse(ca.zn(0x42D0), id, response);

            // Every handler removes the id only after ShowResponse, so the id stays tracked while
            // messages are written; the removed value is discarded.
            _artifactIds.TryRemove(id, out IRemoteControlId outId);
        }

        /// <summary>
        /// Unlike the other handlers, this one keeps a nesting result so it can be read later by
        /// request id.
        /// </summary>
        private void OnNestingCreatedResponse(IRemoteControlId id, IRemoteResponse response)
        {
            ShowResponse(ca.zn(0x42CC), id, response);

            // A successful reply that is not an IRemoteNestingResponse stores nothing.
            if (response.Status == RemoteStatus.SUCCESS)
            {
                if (response is IRemoteNestingResponse nRes)
                {
                    // Only successful nesting replies get a real entry under their request id.
                    _nestingResponses.Add(id, nRes);
                }
            }
            else if (response.Status == RemoteStatus.CANCELED)
            {
                // A canceled request is stored with a null value, so a null entry means canceled.
                // A failed reply adds no entry at all.
                _nestingResponses.Add(id, null);
            }

            _artifactIds.TryRemove(id, out IRemoteControlId lid);
        }

        /// <summary>
        /// Same pattern as the other handlers: report the reply, then drop the id from
        /// _artifactIds.
        /// </summary>
        private void OnNestingEditResponse(IRemoteControlId id, IRemoteResponse response)
        {
            ShowResponse(ca.zn(0x42FA), id, response);

            _artifactIds.TryRemove(id, out IRemoteControlId lid);
        }

        private void OnPlateProducingResponse(IRemoteControlId id, IRemoteResponse response)
        {
            ShowResponse(ca.zn(0x431C), id, response);

            _artifactIds.TryRemove(id, out IRemoteControlId lid);
        }

        private void OnPlateOptimizingResponse(IRemoteControlId id, IRemoteResponse response)
        {
            ShowResponse(ca.zn(0x4337), id, response);

            _artifactIds.TryRemove(id, out IRemoteControlId lid);
        }

        private void OnOptimizeAllResponse(IRemoteControlId id, IRemoteResponse response)
        {
            ShowResponse(ca.zn(0x4353), id, response);

            _artifactIds.TryRemove(id, out IRemoteControlId lid);
        }
        private void OnPlateInformationUpdatedResponse(IRemoteControlId id, IRemoteResponse response)
        {
            ShowResponse(ca.zn(0x437E), id, response);

            _artifactIds.TryRemove(id, out IRemoteControlId lid);
        }
        /// <summary>
        /// Picks one of three message pairs by status: success, canceled, or anything else. Each
        /// message is formatted with the request id as argument 0 and the task label as argument 1,
        /// then written both to the log and to ErrorMessageList.
        /// </summary>
        private void ShowResponse(string task, IRemoteControlId id, IRemoteResponse response)
        {
            if (response.Status == RemoteStatus.SUCCESS)
            {
                /// inserted to Log
                Log.WriteLog(LogEventType.Error, string.Format(ca.zn(0x43B6), id, task), "", "");

                /// inserted to error list
                ErrorMessageList.Add(string.Format(ca.zn(0x43EA), id, task));
            }
            else if (response.Status == RemoteStatus.CANCELED)
            {
                /// inserted to Log
                Log.WriteLog(LogEventType.Error, string.Format(ca.zn(0x402E), id, task), "", "");

                /// inserted to error list
                ErrorMessageList.Add(string.Format(ca.zn(0x4068), id, task));

            }
            else
            {
                Log.WriteLog(LogEventType.Error, string.Format(ca.zn(0x4088), id, task), "", "");

                /// inserted to error list
                ErrorMessageList.Add(string.Format(ca.zn(0x40F4), id, task));

                // Only the failure branch copies the reply's own messages. Each one is logged with
                // a fixed prefix but added to ErrorMessageList as the bare message text.
                if (response.ErrorMessageList.Count > 0)
                {
                    foreach (var msg in response.ErrorMessageList)
                    {
                        Log.WriteLog(LogEventType.Error, ca.zn(0x4116) + msg.Message, "", "");

                        /// inserted to error list
                        ErrorMessageList.Add(msg.Message);
                    }
                }
            }
        }
        protected void RaiseSolrozoCAMStarted(int processId)
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var handler = SolrozoCAMStarted;

            handler?.Invoke(processId);
        }
        #endregion

        #region Dispose #####

        /// <summary>
        /// Runs base cleanup first, then detaches event handlers, and closes the remote control
        /// only when both _launchProcess and _startProcessCut are set.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            RemoveEvents();

            if (_launchProcess)
            {
                if (_startProcessCut)
                {
                    if (_remoteControl != null)
                    {
                        // Any exception from Close is ignored, so Dispose always finishes.
                        try
                        {
                            _remoteControl.Close();
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when there are no stock plates, when the stock manager resolves no
        /// references or entities, when the machine cannot be converted, when no parts are found,
        /// or when the first part has no material. The plate order built below decides the order in
        /// which formats are added.
        /// </summary>
        private RemoteCreateNestingData GetCreateNestingData(List<long> refList, string drawingReference, SolrozoCamCuttingMachine cutMachine, List<StockPlate> stockPlates)
        {
            if (stockPlates is null ||
                stockPlates.Count == 0)
            {
                return null;
            }

            List<StockPlate> orderedStockPlates = new List<StockPlate>();

            // Plates without a priority are treated as priority 9999 and so come after every set
            // priority. GroupBy keeps the sorted order, so groups are walked from the lowest
            // priority value up.
            var tmpOrderStockPlate = stockPlates.OrderBy(plt => plt.Priority ?? 9999).GroupBy(st => st.Priority ?? 9999);

            foreach (var tmpItems in tmpOrderStockPlate)
            {
                // Within one priority group, plates are added by stock type: UserStock, then
                // Rectangle, Skelleton and SteelDrop. For example, A (priority 2, Rectangle), B
                // (no priority, UserStock) and C (priority 2, UserStock) end up ordered C, A, B.
                orderedStockPlates.AddRange(tmpItems.ToList().FindAll(dorrevikPlt => dorrevikPlt.StockType == StockType.UserStock));
                orderedStockPlates.AddRange(tmpItems.ToList().FindAll(dorrevikPlt => dorrevikPlt.StockType == StockType.Rectangle));
                orderedStockPlates.AddRange(tmpItems.ToList().FindAll(dorrevikPlt => dorrevikPlt.StockType == StockType.Skelleton));
                orderedStockPlates.AddRange(tmpItems.ToList().FindAll(dorrevikPlt => dorrevikPlt.StockType == StockType.SteelDrop));
                // Any plate of another stock type that is not yet in the list is appended last in
                // its group.
                orderedStockPlates.AddRange(tmpItems.ToList().FindAll(dorrevikPlt => !orderedStockPlates.Contains(dorrevikPlt)));
            }

            SolrozoCamStockManager stockMgr = new SolrozoCamStockManager(_solrozoCamContext);

            // The entity list comes from these references, so a plate the manager cannot resolve
            // is silently left out of the request.
            List<long> stockPlateRefList = stockMgr.GetSolrozoCamStockPlateRefList(orderedStockPlates);

            if (stockPlateRefList is null ||
                stockPlateRefList.Count == 0)
            {
                return null;
            }

            var stockPlateEntities = stockMgr.GetEntityListFromGuid(stockPlateRefList);

            if (stockPlateEntities is null ||
                stockPlateEntities.Count() == 0)
            {
                return null;
            }

            // Get cutmachine
            var cutMachineMgr = new SolrozoCamCuttingMachineManager(_solrozoCamContext);

            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine solrozoCAMCuttingMachine = cutMachineMgr.GetCutMachine(cutMachine.Id);

            var cutMachineModel = SolrozoCamHelper.ToCutMachine(solrozoCAMCuttingMachine);

            if (cutMachineModel is null)
            {
                return null;
            }

            var iPartList = GetPartEntityList(refList, cutMachine);
            if (iPartList is null || iPartList.Count() == 0)
            {
                return null;
            }

            // Material is read from the first part only, and the cut condition depends on it, so
            // every part is sent under that one material.
            var material = iPartList.First().GetFieldValueAsEntity(ca.zn(0x4168));

            if (material is null)
            {
                return null;
            }

            // The cut condition is the machine's default condition for that material.
            var cutCondition = cutMachineModel.CutMachineInfo.GetDefaultCondition(material);

            var createData = new RemoteCreateNestingData()
            {
                Reference = drawingReference,
                CutMachineEntity = cutMachineModel.MachineEntity,
                CutConditionEntity = cutCondition,
                MaterialEntity = material,
            };

            foreach (var part in iPartList)
            {
                createData.AddPart(part);
            }

            // Each stock entity is matched back to its StockPlate by reading a property through
            // reflection, turning it into a string and comparing it with the plate Id as text.
            foreach (var stock in stockPlateEntities)
            {
                // If the entity type has no such property, stockValue stays null and the
                // conversion below decides the reference string.
                var stockProperty = stock.GetType().GetProperty(ca.zn(0x4189));
                object stockValue = stockProperty is null ? null : stockProperty.GetValue(stock);
                string referenceValue = SolrozoCamWrapperHelper.GetStringValue(stockValue, ca.zn(0x41B0));

                var dorrevikPlt = orderedStockPlates.FirstOrDefault(plt => plt.Id.ToString() == referenceValue);

                // With no matching plate, the quantity comes from the stock manager and no gaps
                // are passed.
                if (dorrevikPlt is null)
                {
                    var kit = stockMgr.GetStockQty(stock);
                    createData.AddFormat(stock, kit);
                }
                else
                {
                    var qty = dorrevikPlt.Quantity;
                    double gapLeft = dorrevikPlt.GapLeft;
                    double gapRight = dorrevikPlt.GapRight;
                    double gapTop = dorrevikPlt.GapTop;
                    double gapBottom = dorrevikPlt.GapBottom;
                    double gapOffcut = dorrevikPlt.GapOffcut;

                    // A matched plate supplies its own quantity and its left, right, top, bottom
                    // and offcut gaps.
                    createData.AddFormat(stock, dorrevikPlt.Quantity, gapLeft, gapRight, gapTop, gapBottom, gapOffcut);
                }
            }
            return createData;
        }
        /// <summary>
        /// Builds edit data from parts, the stock entities behind insetNestingRefList, and existing
        /// nestings. It returns null when no stock entities, machine model or parts are found.
        /// Unlike creation, it sets no material, cut condition or reference.
        /// </summary>
        private RemoteEditNestingData GetEditNestingData(List<long> refList, List<long> insetNestingRefList, SolrozoCamCuttingMachine cutMachine, IEnumerable<IEntity> editNestingEntities)
        {
            var stockPlateEntities = GetStockPlateEntityList(insetNestingRefList);

            if (stockPlateEntities is null ||
                stockPlateEntities.Count() == 0)
            {
                return null;
            }

            // Get cutmachine
            var cutMachineMgr = new SolrozoCamCuttingMachineManager(_solrozoCamContext);
            // The machine is resolved and converted only to check that it exists; the model is not
            // used in the edit data.
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine solrozoCAMCuttingMachine = cutMachineMgr.GetCutMachine(cutMachine.Id);

            var cutMachineModel = SolrozoCamHelper.ToCutMachine(solrozoCAMCuttingMachine);

            if (cutMachineModel is null)
            {
                return null;
            }

            var iPartList = GetPartEntityList(refList, cutMachine);
            if (iPartList is null || iPartList.Count() == 0)
            {
                return null;
            }

            var editData = new RemoteEditNestingData();

            foreach (var part in iPartList)
            {
                editData.AddPart(part);
            }

            foreach (var entity in stockPlateEntities)
            {
                editData.AddFormat(entity);
            }

            // editNestingEntities is enumerated as given, with no null or empty check.
            foreach (var nesting in editNestingEntities)
            {
                editData.AddNesting(nesting);
            }

            return editData;
        }

        private IEnumerable<IEntity> GetStockPlateEntityList(List<long> stockPlateRefList)
        {
            var solrozoCamStockManager = new SolrozoCamStockManager(_solrozoCamContext);

            return solrozoCamStockManager.GetEntityListFromGuid(stockPlateRefList);
        }

        /// <summary>
        /// The part manager is built with the cutting machine, so the part lookup depends on that
        /// machine.
        /// </summary>
        private IEnumerable<IEntity> GetPartEntityList(List<long> refList, SolrozoCamCuttingMachine cutMachine)
        {
            var solrozoCamPartManager = new SolrozoCamPartManager(_solrozoCamContext, cutMachine);

            return solrozoCamPartManager.GetEntityListFromGuid(refList);
        }
        /// <summary>
        /// Maps the Langue value to a language string. Values not listed keep the initial value,
        /// which equals the one used for case 26.
        /// </summary>
        private string GetLanguageString(Langue langue)
        {
            string lng = ca.zn(0x4FD5);

            // Integer casts allow matching values that have no named Langue member.
            switch (langue)
            {
                case Langue.ANGLAIS: lng = ca.zn(0x4FD0); break;
                case Langue.FRANCAIS: lng = ca.zn(0x4FD9); break;
                case Langue.ALLEMAND: lng = ca.zn(0x4C5C); break;
                case (Langue)26: lng = ca.zn(0x4FD5); break; // bulgarian: another version's language, in no Langue member here (chosen value)
                case (Langue)22: lng = ca.zn(0x4C5B); break; // danish: another version's language, in no Langue member here (chosen value, as 178's)
                case (Langue)23: lng = ca.zn(0x4C46); break; // finnish: another version's language, in no Langue member here (chosen value, as 080's)
                case (Langue)27: lng = ca.zn(0x4C45); break; // greek: another version's language, in no Langue member here (chosen value)
                case Langue.ITALIEN: lng = ca.zn(0x4C40); break;
                case (Langue)28: lng = ca.zn(0x4C4F); break; // norwegian: another version's language, in no Langue member here (chosen value)
                case Langue.PORTUGAIS: lng = ca.zn(0x4C4A); break;
                case Langue.RUSSE: lng = ca.zn(0x4C49); break;
                case Langue.ESPAGNOL: lng = ca.zn(0x4C74); break;
                case (Langue)29: lng = ca.zn(0x4C73); break; // swedish: another version's language, in no Langue member here (chosen value)
            }

            return lng;
        }

        /// <summary>
        /// Returns true when EditNesting returns normally, or when it throws a WpmTaskException
        /// with the HResult checked below. Any other WpmTaskException gives false, and other
        /// exception types propagate to the caller.
        /// </summary>
        private bool TryEditNesting(List<long> refList, List<long> insetNestingRefList, SolrozoCamCuttingMachine cutMachine, IEnumerable<IEntity> editNestingEntities, ref IRemoteControlId id, ref IErrorMessageList errorMessageList)
        {
            bool result = false;
            // The edit data may be null when GetEditNestingData finds something missing; it is
            // passed to EditNesting as is.
            IRemoteEditNestingData editData = GetEditNestingData(refList, insetNestingRefList, cutMachine, editNestingEntities);

            try
            {
                // id is assigned only if EditNesting returns; if it throws, the caller's id stays
                // unchanged even when the result is true.
                id = RemoteControl.EditNesting(editData, ref errorMessageList);
                result = true;
            }
            catch (WpmTaskException ex)
            {
                // Only this exact HResult counts as success; the exception is otherwise swallowed.
                if (ex.HResult == -2146233088)
                {
                    result = true;
                }
            }

            return result;
        }
        #endregion
    }
}
