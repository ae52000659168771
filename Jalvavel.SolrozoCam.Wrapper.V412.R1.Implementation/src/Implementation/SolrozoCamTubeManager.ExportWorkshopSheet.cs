/*
 * Sends tube bars to the workshop and collects their workshop sheets, updates part reference
 * numbers, and checks cutting machines and automatic tooling, reporting problems through
 * RaiseSolrozoCAMError. For each bar GUID, ExportWorkshopSheet reads the bar's tube models, sends
 * them to the workshop inside a transaction, then reads them again and passes them to
 * ExtractNestingTubePdfs, which adds sheet GUIDs to a shared list. UpdatePartReference puts all of
 * its entity changes into one transaction and saves them together. The three private helpers each
 * return false, or the tooling result, after raising an error message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Directory = System.IO.Directory;
using System.Linq;
using Solrozo.BaseUI.ErrorMessage;
using Actcut.ActcutModelHelper;
using Actcut.ActcutModelManager;
using Actcut.SolrozoCAMConstants;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.SolidIdentifierManager;
using Actcut.TubeModelManager;
using Actcut.TubeModelManagerUI;
using Actcut.TubeNestingManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Cad.Extensions;
using Wpm.Implement.Manager;
using Entity = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        public List<string> ExportWorkshopSheet(List<string> barGuidList)
        {
            // A null or empty input returns null rather than an empty list, so callers must tell
            // that case apart from a run that produced no sheets.
            if (barGuidList == null || barGuidList.Count == 0)
            {
                return null;
            }
            var sheetGuids = new List<string>();
            var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            // The sheet folder is created up front so that PDF extraction for every bar can write
            // into it.
            string baseSheetsPath = SolrozoPathHelper.GetTubeWorkshopSheetPath();
            if (!Directory.Exists(baseSheetsPath))
            {
                Directory.CreateDirectory(baseSheetsPath);
            }
            IErrorMessageList error = null;
            try
            {
                foreach (var barGuid in barGuidList)
                {
                    // A bar with no tube models skips the workshop step but still reaches the
                    // extraction lookup below.
                    var tubeModels = Actcut.TubeModelManager.TubeModelManager.GetTubeModelByBar(context, barGuid);
                    if (tubeModels != null && tubeModels.Count() > 0)
                    {
                        var manager = ActcutWorkshopTubeManager.Create();
                        var nestingBeams = new BookNestingBarTubeData(context, tubeModels, false);
                        // This transaction comes from SolrozoCamContext.Context, not the context used to read the
                        // tube models.
                        var trans = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction() as Wpm.Implement.Manager.ITransaction;
                        // Errors are collected per bar, and a bar's errors are reported.
                        error = null;
                        // The error list is filled by reference; any messages are reported before
                        // Save is reached, not in place of it.
                        manager.SendNestingTubeToWorkshop(trans, tubeModels, nestingBeams, null, ref error);
                        if (error != null && error.Count > 0)
                        {
                            RaiseSolrozoCAMError(SolrozoCamMessages(error).ToString());
                        }
                        trans.Save();
                    }

                    // The tube models are read again after the transaction is saved, and this
                    // second result is what gets extracted.
                    var cutedEntities = Actcut.TubeModelManager.TubeModelManager.GetTubeModelByBar(context, barGuid);
                    if (cutedEntities != null && cutedEntities.Count() > 0)
                    {
                        // sheetGuids is passed by reference and builds up over every bar, so the
                        // returned list holds the sheets of all bars processed.
                        ExtractNestingTubePdfs(context, baseSheetsPath, cutedEntities, ref sheetGuids);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop for the remaining bars; it is logged, and the GUIDs
                // gathered so far are still returned.
                Log.WriteLog(ex, "导出废料工作表", "", false);
            }
            return sheetGuids;
        }

        /// <summary>
        /// Each key is a tube reference and each value is the number written into that part's
        /// Res_Num field. An empty or null map counts as success.
        /// </summary>
        public bool UpdatePartReference(Dictionary<int, int> partReferenceList)
        {
            if (partReferenceList == null || partReferenceList.Count == 0)
            {
                return true;
            }
            var trans = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).CreateTransaction() as Transaction;

            foreach (var item in partReferenceList)
            {
                // The integer key is looked up as a string, with -1L passed as the second
                // argument; keys that match nothing are skipped without any error.
                var entity = FindReferenceTube(item.Key.ToString(), -1L);
                if (entity != null && entity.InternalEntity != null)
                {
                    var actcutEntity = entity.ToEntity();
                    if (actcutEntity != null)
                    {
                        actcutEntity.SetFieldValue(SolrozoCAMConstantsPart.Res_Num, item.Value);
                        // Changes only build up in the transaction here; nothing is stored until
                        // the single Save below.
                        trans.ModifyEntity(actcutEntity);
                    }
                }
            }
            try
            {
                // If Save fails, the error is logged and raised and the method returns false;
                // exceptions thrown earlier inside the loop are not caught here.
                trans.Save();
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "动态获取上一钢管", "", false);
                RaiseSolrozoCAMError("更新构件失败" + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the wrapper machine and its 3D cut-machine model are both found;
        /// either out value may be null when it returns false.
        /// </summary>
        private bool IsCutMachineExcluded(string id, out SolrozoCamCuttingMachine returnCutMachine, out ICut3DMachine returnCutMachineActcutModel)
        {
            returnCutMachineActcutModel = null;
            SolrozoCam3DCuttingMachineManager sManager = null;
            sManager = new SolrozoCam3DCuttingMachineManager(this.SolrozoCamContext);
            returnCutMachine = sManager.GetCutMachine(id);
            if (returnCutMachine == null)
            {
                RaiseSolrozoCAMError($"没有找到数控设备资源{id}");
                return false;
            }
            returnCutMachineActcutModel = sManager.GetCut3DMachine((returnCutMachine as SolrozoCamBaseModel).Id).ToCutMachine();
            if (returnCutMachineActcutModel == null)
            {
                RaiseSolrozoCAMError($"没有找到数控设备资源{(returnCutMachine as SolrozoCamBaseModel).DefaultValue}");
                return false;
            }
            return true;
        }

        private bool CheckCutMachine(Wpm.Implement.Manager.IContext context, SolrozoCamCuttingMachine SolrozoCamCutMachine, out Wpm.Implement.Manager.IEntity matchedCutMachine)
        {
            var allCutMachines = MachineManager.GetCut3DCellEntityList(context);
            // Uses the first system cut cell whose Def_Name, as a string, exactly equals the
            // wrapper machine's DefaultValue.
            matchedCutMachine = allCutMachines.FirstOrDefault(item => item.GetInternalValue(SolrozoCAMConstants.Def_Name).ToString() == SolrozoCamCutMachine.DefaultValue);
            if (matchedCutMachine == null)
            {
                RaiseSolrozoCAMError($"没有找到数控设备资源{SolrozoCamCutMachine.DefaultValue}对应的系统资源。");
                return false;
            }

            return true;
        }

        private bool CalTubeAutoTooling(Wpm.Implement.Manager.IContext context, List<Wpm.Implement.Manager.IEntity> tubeModels)
        {
            bool result = false;
            // An empty list returns false without calling the tooling.
            if (tubeModels != null && tubeModels.Count == 0)
            {
                return result;
            }
            IErrorMessageList messageList = null;
            var autoTooling = new TubeAutoToolingData()
            {
                Force = false,
            };
            // Force is false in the tooling data. The returned flag is passed on unchanged even
            // when messages are raised below.
            result = TubeNestingMachineImpl.MachinableTubeAutoToolingSync(context, CamObjectType.BeamTubeBar, tubeModels, autoTooling,
                false, ref messageList);
            if (messageList != null)
            {
                if (messageList.Count > 0)
                {
                    var msgbuilder = SolrozoCamMessages(messageList);
                    RaiseSolrozoCAMError(msgbuilder.ToString());
                }
            }
            return result;
        }
    }
}
