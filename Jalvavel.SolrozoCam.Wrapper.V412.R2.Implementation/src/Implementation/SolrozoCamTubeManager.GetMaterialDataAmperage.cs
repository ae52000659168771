/*
 * Resolves cutting-current choices for lists of material entries, restores and exports tube
 * workshop layouts, and writes part order values back to tube references, all against the shared
 * SolrozoCamContext. The amperage lookup resolves each entry's cutting machine through the private
 * machine helper, reusing it while consecutive entries share a WsId. Restore, export and order
 * updates each open transactions on the converted context and save them explicitly. Problems are
 * mostly reported through RaiseSolrozoCAMError or written to the log rather than thrown, so
 * callers must read return values to tell what succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Actcut.ResourceManager;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Actcut.SolrozoCAMConstants;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Actcut.TubeModelManager;

using SOLROZONetKernel = Solrozo.NetKernel;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using System.IO;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base.Model;
using Actcut.TubeNestingManager;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;
using Directory = System.IO.Directory;

// ReSharper disable once CheckNamespace
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Returns null when no entry yields a list, including for an empty input list. For entries
        /// with WsId 5, 5, 7, only the first and third trigger a machine lookup, while 5, 7, 5
        /// triggers three, because only the last resolved WsId is remembered.
        /// </summary>
        public Dictionary<MaterialData, List<Tuple<int, string>>> GetMaterialDataAmperage(List<MaterialData> materialDataList)
        {
            int wsId = -1;

            ICut3DMachine cut3DMachine_V = null;
            SolrozoCamCuttingMachine cutMachine = null;
            Dictionary<MaterialData, List<Tuple<int, string>>> result = null;

            SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

            foreach (var item in materialDataList)
            {
                if (wsId == -1 || item.WsId != wsId)
                {
                    if (!this.GetCutMachineWithCut3DMachineInfomation(item.WsName, out cutMachine, out cut3DMachine_V))
                    {
                        this.RaiseSolrozoCAMError("WP[" + item.WsName + "]는 존재하지 않습니다.");
                        wsId = -1;
                        // Both failure paths of the helper leave cut3DMachine_V null, and the
                        // entry is skipped after the helper has raised its error.
                        continue;
                    }
                    // wsId is updated only after a successful lookup and reset after a failed
                    // one, so the next item looks up its machine again.
                    wsId = item.WsId;
                }

                if(cut3DMachine_V != null)
                {
                    // Only entries flagged for an automatic code that have no code yet get the
                    // first quality-set entry's default. The entry is modified in place, so the
                    // caller's MaterialData object keeps the filled-in code.
                    if (item.AutoMaterialCode && string.IsNullOrEmpty(item.MaterialCode))
                    {
                        var defaultCode = cut3DMachine_V?.QualitySetEntityList?.FirstOrDefault()?.DefaultValue;

                        if (!string.IsNullOrEmpty(defaultCode))
                            item.MaterialCode = defaultCode;
                    }

                    List<Tuple<int, string>> amperageList;
                    if (!this.TryGetTotalAmperage(cut3DMachine_V, item, out amperageList))
                    {
                        // An entry whose code has no registered current is reported and left out
                        // of the result.
                        this.RaiseSolrozoCAMError("정의된 사용전류(MaterialCode): " + item.MaterialCode + "는 등록된 전류가 없습니다." + "[WP명: " + item.WsName + "]");
                        continue;
                    }

                    // The dictionary is created lazily, which is why a null return means no entry
                    // succeeded.
                    if (result == null)
                        result = new Dictionary<MaterialData, List<Tuple<int, string>>>();

                    // Prevents an ArgumentException for entries equal to one already added, so the
                    // first entry's list is the one kept.
                    if (!result.ContainsKey(item))
                        result.Add(item, amperageList);
                }
            }

            return result;
        }

        /// <summary>
        /// Every bar matching the nesting name is restored to the tube-group-geometry step inside a
        /// single transaction. Any exception is logged and swallowed, so the caller gets no signal
        /// of failure.
        /// </summary>
        public void RestoreToCutNesting(Wpm.Implement.Manager.IContext contextSolrozoCam, string nestingName)
        {
            try
            {
                var workshopBars = GetTubeLayout("WorkshopSheetBarWgane where Name = *", nestingName);
                if (workshopBars != null && workshopBars.Count() > 0)
                {
                    IActcutWorkshopTubeManager workshopManager = ActcutWorkshopTubeManager.Create();

                    var transaction = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();
                    IErrorMessageList errorMessageList = null;

                    foreach (var item in workshopBars)
                    {    
                        workshopManager.RestoreToCutNestingTube(transaction, item, RestoreNestingTubeStep.Step2_TubeGroupGeometry, null, ref errorMessageList);
                    }
                    // Save runs only after every bar has been processed. An exception inside the
                    // loop skips it and goes straight to the log.
                    transaction.Save();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return;
            }
        }

        /// <summary>
        /// Returns null for null or empty input. Otherwise, each GUID is sent to the workshop and
        /// then gets its documents generated, with output names added to result by reference. An
        /// exception stops the remaining GUIDs, and whatever was collected so far is returned.
        /// </summary>
        public List<string> ExportWorkshopSheet(List<string> barGuidList)
        {
            if (barGuidList == null || barGuidList.Count == 0)
                return null;

            List<string> result = new List<string>();

            try
            {
                var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
                string path = SolrozoPathHelper.GetTubeWorkshopSheetPath();

                // The output folder must exist before documents are written into it.
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                IErrorMessageList errorMessageList = null;

                foreach (var item in barGuidList)
                {
                    var workshopBars = GetTubeLayout("WorkshopSheetBarWgane where Name = ", item);
                    if (workshopBars != null && workshopBars.Count() > 0)
                    {
                        IActcutWorkshopTubeManager workshopManager = ActcutWorkshopTubeManager.Create();

                        BookNestingBarTubeData bookNestingBarData = new BookNestingBarTubeData(context, workshopBars, false);

                        // Each bar gets its own transaction, so bars processed before a later
                        // failure remain saved.
                        var transaction = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();
                        // Errors are collected per bar, and a bar's errors are reported.
                        errorMessageList = null;
                        workshopManager.SendNestingTubeToWorkshop(transaction, workshopBars, bookNestingBarData, null, ref errorMessageList);
                        // Reported errors do not prevent the transaction from being saved.
                        if (errorMessageList != null && errorMessageList.Count > 0)
                            RaiseSolrozoCAMError(BuildAutoToolingMessage(errorMessageList).ToString());
                        transaction.Save();
                    }

                    //가공공문 출력
                    var companyLog = GetTubeLayout("WorkshopSheetBarWgane where Name = ", item);
                    if (companyLog != null && companyLog.Count() > 0)
                    {
                        GenerateNestingTubeWorkshopDocument(context, path, companyLog, ref result);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return result;
        }

        public bool UpdatePartReference(Dictionary<int, int> partReferenceList)
        {
            if (partReferenceList == null || partReferenceList.Count == 0)
                return true;

            // The direct cast throws InvalidCastException if the context returns a different
            // transaction type, and this happens outside the try block.
            var transaction = (Wpm.Implement.Manager.Transaction)SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();

            foreach (var item in partReferenceList)
            {
                var tubeReference = FindReferenceTube(item.Key.ToString(), -1);
                if (tubeReference != null && tubeReference.InternalEntity != null)
                {
                    var entity = SolrozoCamHelper.ToEntity(tubeReference);

                    if (entity != null)
                    {
                        entity.SetFieldValue("@Tube.Order", item.Value);
                        transaction.ModifyEntity(entity);
                    }
                }
            }

            try
            {
                transaction.Save();

                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                this.RaiseSolrozoCAMError("부품 순서 저장에 실패했습니다: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// On every false return cut3DMachine is null, but cutMachine can still hold a machine when
        /// only the 3D lookup fails. Each failure raises its own error message before returning.
        /// </summary>
        private bool GetCutMachineWithCut3DMachineInfomation(string defineMachineName, out SolrozoCamCuttingMachine cutMachine, out ICut3DMachine cut3DMachine)
        {
            cut3DMachine = null;
            SolrozoCam3DCuttingMachineManager manager = new SolrozoCam3DCuttingMachineManager(SolrozoCamContext);

            cutMachine = manager?.GetCutMachine(defineMachineName);

            if (cutMachine == null)
            {
                this.RaiseSolrozoCAMError("Oxygen 절단기中 Plasma절단기만 본 기능에 사용가능 합니다. [" + defineMachineName + "]");
                return false;
            }

            // The 3D machine is fetched by the cut machine's Id and converted before it is checked
            // for null.
            cut3DMachine = SolrozoCamHelper.ToCutMachine(manager.GetCut3DMachine(cutMachine.Id));
            if (cut3DMachine == null)
            {
                this.RaiseSolrozoCAMError("Cot3DMachine[" + cutMachine.DefaultValue + "]가 정의 되어 있지 않습니다.");
                return false;
            }

            return true;
        }
    }
}
