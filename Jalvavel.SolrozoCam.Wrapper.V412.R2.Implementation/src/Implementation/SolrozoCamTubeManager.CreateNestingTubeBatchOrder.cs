/*
 * Drives tube nesting through a batch run and also offers cleanup helpers for bars and 3D parts.
 * CreateNestingTubeBatchOrder checks the input, then resolves in turn the cutting machine, a
 * cutting condition, a material quality and a tool read from the tube entity of the first part
 * that has a Guid. It builds one batch order, adds each reference part to it and runs it
 * synchronously in a separate process. The results are numbered after the highest existing plate
 * nesting index, converted, synchronized with the program list and returned as plate nestings,
 * with a per-root temporary folder emptied beforehand. Any failure before the run raises an error
 * event and returns null, while errors from the run itself and from drafting are only reported.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Actcut.ActcutModelHelper;
using Actcut.ActcutModelManager;
using Actcut.SolrozoCAMConstants;
using Actcut.CommonModelManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.SolidIdentifierManager;
using Actcut.TubeModelManager;
using Actcut.TubeModelManagerUI;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IContext = Wpm.Implement.Manager.IContext;
using IEntity = Wpm.Implement.Manager.IEntity;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager, ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
    {
        /// <summary>
        /// Returns null after raising an error for any setup failure; otherwise the list comes from
        /// GetNestings, which receives null nesting tubes when the run produced nothing.
        /// </summary>
        public List<PlateNesting> CreateNestingTubeBatchOrder(MaterialData materialData)
        {
            // An empty part list stops the method before any machine or database lookup is made.
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError(ValvoNia.Base.Traduction.TradWord(25724) + ValvoNia.Base.Traduction.TradWord(25760) + ValvoNia.Base.Traduction.TradWord(25756));
                return null;
            }
            // Stock bars are required as well, because CreateSingleTubeOrder later needs something
            // to nest the parts into.
            if (materialData.StockPlates == null || materialData.StockPlates.Count == 0)
            {
                RaiseSolrozoCAMError(ValvoNia.Base.Traduction.TradWord(25724) + ValvoNia.Base.Traduction.TradWord(25760) + ValvoNia.Base.Traduction.TradWord(25806));
                return null;
            }
            RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord(25828) + ValvoNia.Base.Traduction.TradWord(25760) + ValvoNia.Base.Traduction.TradWord(25890));

            // The default CamObjectType value is passed unchanged to the batch order, the runner
            // data and the runner, so all three use the same object type.
            Actcut.ActcutModelHelper.CamObjectType tubeObjectType = default(Actcut.ActcutModelHelper.CamObjectType);
            // The wrapper context is converted once to the WPM context that every later entity
            // lookup and creation uses.
            IContext contextWpm = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            SolrozoCamCuttingMachine cuttingMachine;
            ICut3DMachine cut3DMachine;
            // Both the machine model and its 3D cutting data are resolved from the workshop name;
            // the 3D machine feeds the cutting condition lookups below.
            if (!GetCutMachineWithCut3DMachineInfomation(materialData.WsName, out cuttingMachine, out cut3DMachine))
            {
                RaiseSolrozoCAMError(ValvoNia.Base.Traduction.TradWord(25900) + materialData.WsName + ValvoNia.Base.Traduction.TradWord(26003));
                return null;
            }

            // The references filled here are the ones later added one by one to the batch order.
            InitReferenceParts(contextWpm, materialData, out List<IEntity> references);
            if (!GetSolrozoCamCuttingMachineWithCamDatabaseMachineName(contextWpm, cuttingMachine, out IEntity machineEntity))
            {
                RaiseSolrozoCAMError(ValvoNia.Base.Traduction.TradWord(26038) + ((SolrozoCamBaseModel)cuttingMachine).DefaultValue + ValvoNia.Base.Traduction.TradWord(26003));
                return null;
            }

            IEntity cuttingCondition = null;
            // An amperage of -1 skips the exact lookup; in that case, or when the exact lookup
            // returns null, the most suitable condition is searched instead, so amperage 120 with
            // no matching condition still reaches GetMostSuitableCutCondition.
            if (materialData.Amperage != -1)
            {
                cuttingCondition = GetCondition(cut3DMachine, materialData);
            }
            if (cuttingCondition == null)
            {
                if (!GetMostSuitableCutCondition(cut3DMachine, materialData, out cuttingCondition))
                {
                    RaiseSolrozoCAMError(ValvoNia.Base.Traduction.TradWord(26066) + materialData.MaterialCode + ValvoNia.Base.Traduction.TradWord(26152) + materialData.WsName + ValvoNia.Base.Traduction.TradWord(26003));
                    return null;
                }
            }

            IEntity quality = new SolrozoCamMaterialManager(SolrozoCamContext).FindOrCreateQuality(materialData.MaterialCode);
            if (quality == null)
            {
                RaiseSolrozoCAMError(ValvoNia.Base.Traduction.TradWord(26240) + materialData.MaterialCode + ValvoNia.Base.Traduction.TradWord(26241));
                return null;
            }

            // Only the first part whose Guid is non-empty is used, and that Guid must parse as a
            // long: with Guids "", "abc", "42" the part with "abc" is picked, TryParse fails and
            // the method aborts even though a later part holds a numeric Guid.
            NestPart firstPart = materialData.NestParts.Where(delegate (NestPart np) { return !string.IsNullOrEmpty(np.Guid); }).FirstOrDefault();
            if (firstPart == null || !long.TryParse(firstPart.Guid, out long tubeGuid))
            {
                RaiseSolrozoCAMError(ValvoNia.Base.Traduction.TradWord(26289) + materialData.MaterialCode + ValvoNia.Base.Traduction.TradWord(26152) + materialData.WsName);
                return null;
            }

            // The parsed id is resolved as a tube hierarchy entity, whose field then supplies the
            // tool.
            IEntity tubeEntity = contextWpm.EntityManager.GetEntity(tubeGuid, TubeHierarchyFieldConstants.EntityName);
            if (tubeEntity == null)
            {
                RaiseSolrozoCAMError(string.Format(ValvoNia.Base.Traduction.TradWord(26402), tubeGuid, materialData.WsName));
                return null;
            }
            // The tool is the entity held in the REFERENCE_ALIAS field of this one tube, so every
            // part in the batch shares the tool of the first usable part.
            IEntity tool = tubeEntity.GetFieldValueAsEntity(REFERENCE_ALIAS);
            if (tool == null)
            {
                RaiseSolrozoCAMError(ValvoNia.Base.Traduction.TradWord(26422) + materialData.WsName + ValvoNia.Base.Traduction.TradWord(26003));
                return null;
            }
            // One batch order holds all references; it is later wrapped alone in the runner data
            // list.
            Actcut.TubeModelManagerUI.INestingTubeBatchOrder batchOrder = NestingTubeBatchOrder.Create(contextWpm, tubeObjectType, quality, machineEntity, cuttingCondition, tool);
            if (batchOrder == null)
            {
                RaiseSolrozoCAMError(ValvoNia.Base.Traduction.TradWord(26474) + materialData.WsName);
                return null;
            }
            int index = 1;
            string message = ValvoNia.Base.Traduction.TradWord(26514);
            // A null translation is replaced by an empty string so the message event always
            // receives non-null text.
            message ??= "";
            RaiseSolrozoMessageEvent(message);
            foreach (IEntity reference in references)
            {
                // A null result from AddBatchToProduceReference is not fatal: the progress message
                // shows the generic text instead of the reference name and the loop goes on, with
                // index counting from 1 up to references.Count either way.
                if (batchOrder.AddBatchToProduceReference(reference, machineEntity, cuttingCondition) != null)
                {
                    RaiseSolrozoMessageEvent(string.Format(ValvoNia.Base.Traduction.TradWord(26530), index, references.Count, reference.DefaultValue));
                }
                else
                {
                    RaiseSolrozoMessageEvent(string.Format(ValvoNia.Base.Traduction.TradWord(26530), index, references.Count, ValvoNia.Base.Traduction.TradWord(26514)));
                }
                index++;
            }
            // InitReference is called only after every reference has been added and before
            // CreateSingleTubeOrder works on the filled batch order.
            batchOrder.InitReference();
            if (!CreateSingleTubeOrder(contextWpm, materialData, batchOrder))
            {
                RaiseSolrozoCAMError(ValvoNia.Base.Traduction.TradWord(26544) + materialData.WsName);
                return null;
            }
            string launchMessage = ValvoNia.Base.Traduction.TradWord(26578);
            launchMessage ??= "";
            RaiseSolrozoMessageEvent(launchMessage);
            // The settings object is created fresh on each call, so no setting carries over
            // between runs.
            Actcut.TubeModelManagerUI.INestingTubeBatchSetting batchSetting = NestingTubeBatchSetting.Create();
            batchSetting.StepStop = BatchStep.TaskBegin;
            batchSetting.UseDefaultPrinter = false;
            batchSetting.WorkshopDocumentPrint = false;
            Actcut.TubeModelManagerUI.INestingTubeBatchRunnerData runnerData = NestingTubeBatchRunnerData.Create(tubeObjectType, new List<Actcut.TubeModelManagerUI.INestingTubeBatchOrder>
            {
                batchOrder
            }, batchSetting);
            IList<IEntity> nestings = null;
            IErrorMessageList errors = null;
            // The call blocks until the out-of-process run ends and fills nestings and errors
            // through the ref arguments; both start as null, so an untouched value reads as no
            // result.
            Actcut.TubeModelManagerUI.NestingTubeBatchRunner.Create(contextWpm, tubeObjectType, runnerData, "", null).ExecuteOutProcessSynchrone(null, ref nestings, ref errors);
            // Run errors are joined one per line into a single error event but do not stop the
            // method, so any nestings that were produced are still processed.
            if (errors != null && errors.Count > 0)
            {
                string separator = Environment.NewLine;
                IErrorMessageList errorList = errors;
                string value = string.Join(separator, errorList.Select(delegate (IErrorMessage item)
                {
                    return item.Message;
                }));
                RaiseSolrozoCAMError(value);
            }
            string rootName = materialData.GetRootName();
            // Each material root gets its own folder under the temp root; files left from an
            // earlier run are deleted, while subfolders are left as they are.
            string tempDir = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), rootName);
            if (!Directory.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }
            else
            {
                DirectoryInfo d = new DirectoryInfo(tempDir);
                FileInfo[] files = d.GetFiles();
                for (int i = 0; i < files.Length; i++)
                {
                    files[i].Delete();
                }
            }
            List<InterfaceSolrozoCam.INestingTube> nestingTubes = null;
            if (nestings != null && nestings.Count > 0)
            {
                RaiseSolrozoMessageEvent(string.Format(ValvoNia.Base.Traduction.TradWord(26870), nestings.Count));
                // New nestings are numbered after existing ones: with plate nesting indices 1, 2
                // and 5 the first new index is 6, and with none it is 1.
                int firstIndex = 1;
                if (materialData.PlateNestings != null && materialData.PlateNestings.Count > 0)
                {
                    firstIndex += materialData.PlateNestings.Max((PlateNesting pn) => pn.Index);
                }
                // Drafting errors are reported together in one event, but the converted nesting
                // tubes are still passed on.
                nestingTubes = CreateNestingForWorkSubPart(contextWpm, rootName, firstIndex, nestings, out List<string> draftingErrors);
                if (draftingErrors != null && draftingErrors.Count > 0)
                {
                    string draftingError = string.Join(Environment.NewLine, draftingErrors);
                    RaiseSolrozoCAMError(draftingError);
                }
            }
            else
            {
                RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord(26886));
            }
            RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord(26910) + ValvoNia.Base.Traduction.TradWord(25760) + ValvoNia.Base.Traduction.TradWord(25890));
            // SynchronizeTubeProgramList is called even when nestings is null or empty. In that case
            // nestingTubes is still null when it reaches GetNestings.
            Dictionary<string, string> barNames = SynchronizeTubeProgramList(contextWpm, rootName, nestings, materialData.KeepSolrozoProgramName);
            return GetNestings(materialData, nestingTubes, false, barNames);
        }

        /// <summary>
        /// NestingTube fields are required, and a failure there returns false. NestingCorner fields
        /// are created too, and their result is returned.
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            InterfaceSolrozoCam.IContext context = SolrozoCamContext.Context;
            List<ISolrozoCamCustomField> customFields = GetCustomFields();
            if (!CreateCustomFields(context, "NestingTube", customFields, fixError))
            {
                return false;
            }
            return CreateCustomFields(context, "NestingCorner", customFields, fixError);
        }

        /// <summary>
        /// Returns false for a null or empty list; otherwise every bar is restored even after a
        /// failure, because the non-short-circuit &amp;= still calls RestoreToCutNesting, and the
        /// result is true only if all calls succeeded.
        /// </summary>
        public bool DeleteBarList(List<string> removedBarList, bool deleteAllItems = false)
        {
            if (removedBarList == null || removedBarList.Count == 0)
            {
                return false;
            }
            bool result = true;
            foreach (string item in removedBarList)
            {
                result &= RestoreToCutNesting(item, deleteAllItems);
            }
            return result;
        }

        /// <summary>
        /// Unlike DeleteBarList, a null or empty list returns true here.
        /// </summary>
        public bool Delete3DPartList(List<int> removedPartList)
        {
            bool result = true;
            if (removedPartList == null || removedPartList.Count == 0)
            {
                return result;
            }
            // A single transaction serves all parts and is saved after each deletion, so parts
            // saved earlier stay deleted when a later save fails.
            Transaction transaction = (Transaction)SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();
            foreach (int item in removedPartList)
            {
                // Part numbers are looked up as strings with -1 as the second argument; parts with
                // no reference tube or no internal entity are skipped without changing the result.
                InterfaceSolrozoCam.IEntity referenceTube = FindReferenceTube(item.ToString(), -1L);
                if (referenceTube == null || referenceTube.InternalEntity == null)
                {
                    continue;
                }
                IEntity nestingTube = SolrozoCamHelper.ToEntity(referenceTube);
                if (nestingTube == null)
                {
                    continue;
                }
                ReferenceTubeManager.DeleteReferenceTube(transaction, SolrozoCamHelper.ToEntity(referenceTube));
                try
                {
                    transaction.Save();
                }
                catch (Exception ex)
                {
                    // The failure is logged with nestingTube.Id32 and makes the overall result
                    // false, and the transaction's pending modified and deleted entities are reset
                    // before the loop moves to the next part.
                    ValvoNia.Base.Log.WriteLog(ex, string.Format(ValvoNia.Base.Traduction.TradWord(26949), nestingTube.Id32), "", false);
                    result = false;
                    transaction.ResetModifiedEntity();
                    transaction.ResetDeletedEntity();
                }
            }
            return result;
        }
    }
}
