/*
 * Builds the request objects for the remote nesting editor and starts remote editors for a cutting
 * machine. GetCreateNestingData sorts the chosen stock plates by priority and stock type. It
 * resolves those plates, the machine and the parts into entities, then packs them with one
 * material and that material's default cut condition. GetEditNestingData packs parts, existing
 * nestings and new nesting entities for an edit. TryEditNesting and StartActFromCuttingMachine
 * pass such a request, or a machine entity, to _activeInterface and report success as a bool.
 * GetISOCode turns a Langue value into a two-letter code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Actcut.ResourceModel;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Cad;
using Actcut.ActcutRemoteControl;
using Wpm.Implement.Manager;
using Actcut.ResourceManager;
using System.Resources;
using Wpm.Implement.ComponentEditor;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Enums;
using Solrozo.BaseUI;
using ActcutSolidIdentifierManager = Actcut.SolidIdentifierManager;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base;
using AGlobal = Actcut.SolrozoCAMConstants.Global;
using AGlobalActcutModel = Actcut.SolrozoCAMConstants.GlobalActcutModel;
using AGlobalResourceManager = Actcut.SolrozoCAMConstants.GlobalResourceManager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        /// <summary>
        /// Each lookup below is checked in turn, and the first one that comes back null or empty
        /// makes the method return null, so the caller never gets a partly filled request. The
        /// checked lookups are the plate list, the stock refs, the stock entities, the machine, the
        /// parts and the first part's material.
        /// </summary>
        private RemoteCreateNestingData GetCreateNestingData(List<long> solrozoCamProdIds, string editorRef, SolrozoCamCuttingMachine currentTableEdit, List<StockPlate> lisStockPlate)
        {
            if (lisStockPlate == null || lisStockPlate.Count == 0)
                return null;

            List<StockPlate> orderedStockPlates = new List<StockPlate>();
            // A null Priority counts as 9999, so such plates sort after every lower priority.
            // OrderBy keeps input order for equal keys, and GroupBy yields groups in first-seen
            // key order. For example, priorities 2, null and 1 give groups 1, 2 and 9999, in that
            // order.
            foreach (var grp in lisStockPlate.OrderBy(plt => plt.Priority.GetValueOrDefault(9999)).GroupBy(st => st.Priority.GetValueOrDefault(9999)))
            {
                // Within one priority group the order is Pelnemex remnants, Pelnemex new stock,
                // Pelnemex off-cuts, new stock plates, then everything else. The nesting request
                // keeps this order.
                orderedStockPlates.AddRange(grp.ToList().FindAll(dorrevikPlt => dorrevikPlt.StockType == StockType.Pelnemex_Remnant)); //Pelnemex + remnants
                orderedStockPlates.AddRange(grp.ToList().FindAll(dorrevikPlt => dorrevikPlt.StockType == StockType.Pelnemex_NewStock)); //Pelnemex + New
                orderedStockPlates.AddRange(grp.ToList().FindAll(dorrevikPlt => dorrevikPlt.StockType == StockType.Pelnemex_Offcut)); //Pelnemex + Off-cut
                orderedStockPlates.AddRange(grp.ToList().FindAll(dorrevikPlt => dorrevikPlt.StockType == StockType.StockPlate_NewStock)); //Plates + New
                // Contains is checked against the list built so far, so plates already added from
                // the four typed passes are not added a second time.
                orderedStockPlates.AddRange(grp.ToList().FindAll(dorrevikPlt => !orderedStockPlates.Contains(dorrevikPlt))); //All the others
            }

            var stockManager = new SolrozoCamStockManager(_solrozoCamContext);
            // The ordered plates are mapped to stock references. An empty result stops the build
            // before any entity lookup.
            var solrozoCamStockGuids = stockManager.GetSolrozoCamStockPlateRefList(orderedStockPlates);
            if (solrozoCamStockGuids == null || solrozoCamStockGuids.Count == 0)
                return null;

            var stockEntityList = stockManager.GetEntityListFromGuid(solrozoCamStockGuids);
            if (stockEntityList == null || stockEntityList.Count() == 0)
                return null;

            // The machine is reloaded by Id from the context rather than taken from
            // currentTableEdit. ToCutMachine returning null ends the build.
            var solrozoCamMachineTableData = new SolrozoCamCuttingMachineManager(_solrozoCamContext).GetCutMachine(currentTableEdit.Id);
            var cutMachine = SolrozoCamHelper.ToCutMachine(solrozoCamMachineTableData);
            if (cutMachine == null)
                return null;

            var solrozoCamPartGuids = GetSolrozoCamPartReflist(solrozoCamProdIds, currentTableEdit);
            if (solrozoCamPartGuids == null || solrozoCamPartGuids.Count() == 0)
                return null;

            // Only the first resolved part supplies the material. The cut condition on the next
            // line is the machine's default for that material, so the request carries a single
            // material and a single condition.
            var material = solrozoCamPartGuids.First().GetFieldValueAsEntity(AGlobalActcutModel.MaterialField);
            if (material == null)
                return null;

            var condition = cutMachine.CutMachineInfo.GetDefaultCondition(material);

            var remoteCreateNestingData = new RemoteCreateNestingData()
            {
                Reference = editorRef,
                CutMachineEntity = cutMachine.MachineEntity,
                CutConditionEntity = condition,
                MaterialEntity = material,
            };

            foreach (var part in solrozoCamPartGuids)
                remoteCreateNestingData.AddPart(part);

            foreach (var stockPlateEntity in stockEntityList)
            {
                // The property is looked up by name on the entity's runtime type. If no such
                // property exists, referenceObject stays null and that null is what GetStringValue
                // receives.
                PropertyInfo referenceProperty = stockPlateEntity.GetType().GetProperty(AGlobalResourceManager.MaterialRefField);
                object referenceObject = referenceProperty == null ? null : referenceProperty.GetValue(stockPlateEntity);
                String referenceValue = SolrozoCamWrapperHelper.GetStringValue(referenceObject, AGlobal.SizeField);

                // FirstOrDefault takes the earliest match in orderedStockPlates. When two plates
                // share a FormatReference, the one with the better priority and stock-type rank
                // supplies the values.
                StockPlate found = orderedStockPlates.FirstOrDefault(plt => plt.FormatReference == referenceValue);
                int quantity = 0;
                double gapOffcut = 0;
                double gapLeft = 0;
                double gapRight = 0;
                double gapTop = 0;
                double gapBottom = 0;

                // A matched plate supplies its own gaps and offcut gap, taken as they are.
                if (found != null)
                {
                    gapLeft = found.GapLeft;
                    gapRight = found.GapRight;
                    gapTop = found.GapTop;
                    gapBottom = found.GapBottom;
                    gapOffcut = found.GapOffcut;
                }
                else
                {
                    // An entity with no matching plate gets its quantity from the stock manager
                    // instead of from a StockPlate.
                    quantity = stockManager.GetStockQty(stockPlateEntity);

                    gapLeft = stockPlateEntity.GetFieldValueAsDouble(AGlobalResourceManager.GapLeftField);
                    gapRight = stockPlateEntity.GetFieldValueAsDouble(AGlobalResourceManager.GapRightField);
                    gapTop = stockPlateEntity.GetFieldValueAsDouble(AGlobalResourceManager.GapTopField);
                    gapBottom = stockPlateEntity.GetFieldValueAsDouble(AGlobalResourceManager.GapBottomField);

                    gapOffcut = Math.Max(gapLeft, gapRight);
                }

                // Matched plates pass their Quantity and all five gaps. Unmatched entities pass
                // only the quantity from the stock manager.
                if (found != null)
                {
                    remoteCreateNestingData.AddFormat(stockPlateEntity, found.Quantity, gapLeft,
                                                      gapRight, gapTop, gapBottom, gapOffcut);
                }
                else
                {
                    remoteCreateNestingData.AddFormat(stockPlateEntity, quantity);
                }
            }

            return remoteCreateNestingData;
        }

        /// <summary>
        /// Parts are added first, then each entity resolved from nestingIds through AddFormat, then
        /// each of newNestingEntities through AddNesting. The method returns null when the nesting
        /// ids or the parts resolve to nothing, or when the machine cannot be converted.
        /// </summary>
        private RemoteEditNestingData GetEditNestingData(List<long> solrozoCamProdIds, List<long> nestingIds, SolrozoCamCuttingMachine currentTableEdit, IEnumerable<IEntity> newNestingEntities)
        {
            var nestingEntities = GetSolrozoCamMultiNestingReflist(nestingIds);
            if (nestingEntities == null || nestingEntities.Count() == 0)
                return null;

            var solrozoCamMachineTableData = new SolrozoCamCuttingMachineManager(_solrozoCamContext).GetCutMachine(currentTableEdit.Id);
            var machine = SolrozoCamHelper.ToCutMachine(solrozoCamMachineTableData);
            if (machine == null)
                return null;

            var solrozoCamPartGuids = GetSolrozoCamPartReflist(solrozoCamProdIds, currentTableEdit);
            if (solrozoCamPartGuids == null || solrozoCamPartGuids.Count() == 0)
                return null;

            RemoteEditNestingData remoteEditNestingData = new RemoteEditNestingData();
            foreach (IEntity gedPart in solrozoCamPartGuids)
            {
                remoteEditNestingData.AddPart(gedPart);
            }

            foreach (IEntity nestingEntity in nestingEntities)
                remoteEditNestingData.AddFormat(nestingEntity);

            foreach (IEntity nestingEntity in newNestingEntities)
                remoteEditNestingData.AddNesting(nestingEntity);

            return remoteEditNestingData;
        }

        /// <summary>
        /// Nesting ids are resolved through the stock manager's GetEntityListFromGuid. A fresh
        /// manager is built on each call.
        /// </summary>
        private IEnumerable<IEntity> GetSolrozoCamMultiNestingReflist(List<long> nestingIds)
        {
            var entityList = new SolrozoCamStockManager(_solrozoCamContext);
            return entityList.GetEntityListFromGuid(nestingIds);
        }

        /// <summary>
        /// The part manager is built with the cutting machine as well as the context, and a fresh
        /// one is built on each call.
        /// </summary>
        private IEnumerable<IEntity> GetSolrozoCamPartReflist(List<long> partIds, SolrozoCamCuttingMachine cuttingMachine)
        {
            var entityList = new SolrozoCamPartManager(_solrozoCamContext, cuttingMachine);
            return entityList.GetEntityListFromGuid(partIds);
        }

        private string GetISOCode(Langue langue)
        {
            // A value that matches no case keeps this "EN". For example, Langue.HOLLANDAIS gives
            // "NL", while an unlisted value gives "EN".
            string langueIso = "EN";
            switch (langue)
            {
                case Langue.FRANCAIS:
                    langueIso = "FR";
                    break;
                case Langue.ANGLAIS:
                    langueIso = "EN";
                    break;
                case Langue.ALLEMAND:
                    langueIso = "DE";
                    break;
                case Langue.CHINOIS:
                    langueIso = "CN";
                    break;
                case Langue.ITALIEN:
                    langueIso = "IT";
                    break;
                case Langue.RUSSE:
                    langueIso = "RU";
                    break;
                case Langue.ESPAGNOL:
                    langueIso = "ES";
                    break;
                case (Langue)20: // RO_RO: another version's language, in no Langue member here (chosen value)
                    langueIso = "RO";
                    break;
                case Langue.POLONAIS:
                    langueIso = "PL";
                    break;
                case (Langue)16: // Czech: another version's language, in no Langue member here (chosen value)
                    langueIso = "CS";
                    break;
                case Langue.COREEN:
                    langueIso = "KO";
                    break;
                case (Langue)21: // Ukrainian: another version's language, in no Langue member here (chosen value)
                    langueIso = "UK";
                    break;
                case (Langue)22: // Danish: another version's language, in no Langue member here (chosen value)
                    langueIso = "DA";
                    break;
                case Langue.HOLLANDAIS:
                    langueIso = "NL";
                    break;
            }

            return langueIso;
        }

        protected void RaiseSolrozoCAMStarted(int processId)
        {
            // Copying the event into a local first means that a handler removed between the null
            // check and the call cannot leave a null delegate to invoke.
            var temp = SolrozoCAMStarted;
            if (temp == null) return;

            temp(processId);
        }

        /// <summary>
        /// Returns true if no errors.
        /// </summary>
        private bool TryEditNesting(List<long> solrozoCamProdIds, List<long> solrozoCamProdIdsAlt, SolrozoCamCuttingMachine cuttingMachine, IEnumerable<IEntity> nestingEntities, ref IRemoteControlId actCutID, ref IErrorMessageList rErrorMessageList)
        {
            bool retVal = false;
            // solrozoCamProdIdsAlt is passed as the nesting ids, and nestingEntities become the
            // new nestings.
            IRemoteEditNestingData remoteEditNestingData = GetEditNestingData(solrozoCamProdIds, solrozoCamProdIdsAlt, cuttingMachine, nestingEntities);
            try
            {
                // retVal becomes true only if EditNesting returns without throwing. In that case
                // actCutID is overwritten through the ref parameter.
                actCutID = _activeInterface.EditNesting(remoteEditNestingData, ref rErrorMessageList);
                retVal = true;
            }
            catch (WpmTaskException exc)
            {
                // A WpmTaskException with exactly this HResult still counts as success, and
                // actCutID keeps its earlier value. Any other WpmTaskException gives false, and
                // exceptions of other types are not caught here.
                if (exc.HResult == -2146233088)
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        private bool StartActFromCuttingMachine(SolrozoCamCuttingMachine cuttingMachine, RscEditorTypeAction editorAction)
        {
            IEntity localCondition;
            IErrorMessageList errorMessageList = null;

            bool retVal = true;

            ValvoNia.Base.Log.WriteLog(LogEventType.DEBUG, string.Format("SolrozoCamUI_StartActFromCuttingMachine -> machine Id={0}, editor action={1}", cuttingMachine, editorAction));

            // The machine is reloaded by Id, and its MachineEntity is the resource handed to the
            // editor.
            localCondition = SolrozoCamHelper.ToCutMachine(new SolrozoCamCuttingMachineManager(_solrozoCamContext).GetCutMachine(cuttingMachine.Id)).MachineEntity;

            // An entity Id of -1 makes the method return false before any editor is started.
            if (localCondition.Id == -1L)
                return false;

            IRemoteControlId actCutID = null;

            string editor = null;

            // Only the default RscEditorTypeAction opens the parameter editor and sets editor to
            // "-resourceEditor". Any other action opens EditResource and leaves editor null for
            // WaitProcess.
            if (editorAction == default(RscEditorTypeAction))
            {
                editor = "-resourceEditor";
                actCutID = _activeInterface.EditResourceParameter(localCondition, ref errorMessageList);
            }
            else
            {
                actCutID = _activeInterface.EditResource(localCondition, ref errorMessageList);
            }

            ValvoNia.Base.Log.WriteLog(LogEventType.DEBUG, string.Format("EditResourceParameter result ({0})", actCutID));

            // The result of WaitProcess becomes the method's result, overriding the initial true.
            retVal = WaitProcess(actCutID, errorMessageList, 0, editor);

            ValvoNia.Base.Log.WriteLog(LogEventType.DEBUG, string.Format("StartActFromCuttingMachine result ({0})", retVal));

            return retVal;
        }

    }
}
