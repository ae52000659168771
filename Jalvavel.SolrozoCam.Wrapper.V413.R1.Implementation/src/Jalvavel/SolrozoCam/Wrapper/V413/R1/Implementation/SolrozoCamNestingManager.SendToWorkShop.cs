/*
 * Sends machine nestings to the workshop, exports their documents as PDFs, runs nesting
 * auto-sequencing and batch nesting, and gathers nestings for display. SendToWorkShop handles each
 * comma-separated name by sending its nestings to the workshop and then passing both lookups to
 * ExportNestingDocuments, which reports the extracted paths through doc viewer events.
 * SendBatchToMachine builds one batch order from a program's parts and stock plates, runs it
 * synchronously and renames the nestings it produces. NestAndCollect fills a single engine across
 * four nesting categories, with CreateNestings creating that engine on first use and reusing it
 * afterwards. Nesting lookups go through FindEntities against the current solrozoCamContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Actcut.ActcutModelManager;
using Actcut.CommonModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Actcut.ActcutModelHelper;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// Classe pour utilisé le nesting manager dans SolrozoCam
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, Interface.ISolrozoCamNestingManager
    {
        #region Mehtod

        /// <summary>
        /// Splits on commas only, so spaces around names are kept and an empty entry such as the
        /// middle of "A,,B" is still looked up. A cancellation check before each step stops the
        /// whole loop, not just the current name.
        /// </summary>
        internal void SendToWorkShop(string agiNameList, CancellationToken ct)
        {
            // Passed by reference to every workshop send in the loop, so messages from earlier
            // names stay in the list.
            IErrorMessageList errors = null;
            foreach (string agiName in agiNameList.Split(new char[] { ',' }).ToList())
            {
                if (ct.IsCancellationRequested)
                {
                    break;
                }

                var bradavanNesting = FindEntities(AgiNameLib.SPNestingGridAtMachineAgiName, agiName);
                if (bradavanNesting != null && bradavanNesting.Count() > 0)
                {
                    if (ct.IsCancellationRequested)
                    {
                        break;
                    }

                    var wm = ActcutWorkshopManager.Create();
                    var wsData = new BookNestingSheetData(SolrozoCamHelper.ToContext(solrozoCamContext.Context), bradavanNesting, false);
                    // Each name gets its own transaction, which is saved only after the send
                    // returns; if the send throws, the transaction is never saved.
                    var t = SolrozoCamHelper.ToContext(solrozoCamContext.Context).CreateTransaction();
                    wm.SendNestingToWorkshop(t, bradavanNesting, wsData, null, ref errors);
                    t.Save();
                }

                if (ct.IsCancellationRequested)
                {
                    break;
                }

                // Export runs even when the first lookup found nothing, so referencing nestings on
                // their own can still produce documents.
                var bradavanReferencer = FindEntities(AgiNameLib.SPNestingAtMachineAgiName, agiName);
                if (!ct.IsCancellationRequested)
                {
                    ExportNestingDocuments(bradavanNesting, bradavanReferencer, ct);
                }
            }
        }

        private void ExportNestingDocuments(IEnumerable<IEntity> bradavanNesting,
            IEnumerable<IEntity> bradavanNestingReferencer, CancellationToken ct)
        {
            // Returns early only when both lists are non-null and empty; if one list is empty
            // while the other has items, the export loop still runs.
            if (bradavanNesting != null && bradavanNesting.Count() == 0 &&
                bradavanNestingReferencer != null && bradavanNestingReferencer.Count() == 0) return;

            // The workshop document for the nestings is generated before any PDF is extracted, and
            // is skipped when there are no nestings or cancellation is requested.
            var wm = ActcutWorkshopDocumentManager.Create();
            if (bradavanNesting != null && bradavanNesting.Count() > 0 && !ct.IsCancellationRequested)
                wm.GenerateNestingWorkshopDocument(SolrozoCamHelper.ToContext(solrozoCamContext.Context), bradavanNesting);
            var bradavanFile = new List<string>();
            // Union removes duplicate entities, so an item found by both lookups is exported once;
            // if bradavanNesting is null this throws, since only the early-return check guards against
            // null.
            foreach (var item in bradavanNesting.Union(bradavanNestingReferencer))
            {
                if (ct.IsCancellationRequested) break;

                // Slashes become underscores so the name stays a single file name inside the
                // document folder, e.g. "N1/2" gives "N1_2".
                string docName = item.DefaultValue.Replace("/", "_");
                // Only IOException is caught, so a failing file is logged and reported while the
                // loop goes on; any other exception ends the export.
                try
                {
                    if (wm.ExtractNestingWorkshopDocumentAsPdf(SolrozoCamHelper.ToContext(solrozoCamContext.Context), item,
                        SolrozoPathHelper.GetMetWorkDocPath(), docName))
                    {
                        RaiseDocViewerCompletedEvent(docName);
                        // The path is listed only when extraction succeeded.
                        bradavanFile.Add(System.IO.Path.Combine(SolrozoPathHelper.GetMetWorkDocPath(), docName));
                    }
                }
                catch (System.IO.IOException ex) 
                {
                    ValvoNia.Base.Log.WriteLog(ex, "Failed to export :" + docName, "", false);
                    RaiseDocViewerCompletedEvent("Failed to export :" + docName);
                }
            }

            // The summary starts with a header line followed by one path per line, e.g. two
            // successful extractions give three lines joined with Environment.NewLine.
            if (bradavanFile.Count > 0)
            {
                bradavanFile.Insert(0, "Nesting Workshop to viewer: ");
                RaiseDocViewerCompletedEvent(string.Join(Environment.NewLine, bradavanFile));
            }
        }

        /// <summary>
        /// valueState is matched by FindEntities against an agi name read from string resources.
        /// The error list from task creation is handed on to execution, so both steps add to the
        /// same list, and documents are exported by entity id once sequencing has finished.
        /// </summary>
        private void RunNestingAutoSequence(string valueState)
        {
            IList<IEntity> bradavanNesting = FindEntities(StringResources.GetString(37887), valueState).ToList();
            var nestingManager = ActcutNestingManager.Create();
            IErrorMessageList errors;
            var taskList = nestingManager.CreateNestingAutoSequenceTask(SolrozoCamHelper.ToContext(solrozoCamContext.Context), bradavanNesting, false, out errors);
            nestingManager.ExecuteNestingAutoSequenceTaskSync(SolrozoCamHelper.ToContext(solrozoCamContext.Context), taskList.ToList(), false, ref errors);
            ExportDocumentList(bradavanNesting.Select(item => item.Id).ToList());
        }

        /// <summary>
        /// Pour lancer les batchs de nesting
        /// </summary>
        /// <param name="machine"></param>
        /// <param name="rotationTime"></param>
        /// <param name="prg"></param>
        /// <param name="nomOrdre"></param>
        private void SendBatchToMachine(Model.SolrozoCamCuttingMachine machine, int rotationTime, MaterialData prg, string nomOrdre)
        {
            var cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), machine.Id);
            var mat = cutMachine?.MachineEntity;

            var materialManager = new SolrozoCamMaterialManager(solrozoCamContext);
            var material = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(prg.MaterialCode, prg.Thickness, true, false));
            if (material == null || cutMachine == null) return;

            // An unknown machine, like a missing material, creates no batch.
            var defCond = cutMachine.CutMachineInfo.GetDefaultCondition(material);

            var orderList = new List<IBatchOrder>();

            // A single order collects all parts and stock formats, and it is built with the
            // machine entity and the default condition taken for this material.
            var order = BatchOrder.Create(SolrozoCamHelper.ToContext(solrozoCamContext.Context),
                CamObjectType.CamNesting, material, mat, defCond);

            var part = new SolrozoCamPartManager(solrozoCamContext, machine);

            //Premier type de partie
            var bradavanPartGuid = part.GetListFromNestPart(prg.NestParts);
            // Nest parts are first resolved to guids and then to entities, and each entity is
            // added as a reference to produce with the same machine and condition.
            var bradavanPart = part.GetEntityListFromGuid(bradavanPartGuid);
            foreach (var pitem in bradavanPart)
                order.AddBatchToProduceReference(pitem, mat, defCond);

            foreach (var item in prg.StockPlates)
            {
                // A stock plate whose material cannot be found is skipped without any error.
                var material2 = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(item.MaterialCode, item.Thickness, true, false));
                if (material2 != null)
                {
                    // Formats are matched on both the plate id, as text, and the material id;
                    // every matching format gets the plate's quantity, so two formats for a plate
                    // of quantity 5 each get 5.
                    var mbrFormatEL = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(
                        AgiNameLib.NestingBookEbrFormatsAgiName, LogicOperator.And, 
                        AgiNameLib.IpcNestingToolStDi, ConditionOperator.Equal, item.Id.ToString(),
                        AgiNameLib.IpcNestingToolMateri, ConditionOperator.Equal, material2.Id);

                    if(mbrFormatEL != null)
                    {
                        mbrFormatEL.Fill(false);
                        foreach (var sitem in mbrFormatEL)
                            order.AddBatchFormat(sitem).Quantity = item.Quantity;
                    }
                }
            }

            orderList.Add(order);

            var nestingSetting = BatchSetting.Create();
            nestingSetting.StepStop = BatchStep.Viewer;
            nestingSetting.NestingTime = rotationTime;

            var runData = BatchRunnerData.Create(CamObjectType.CamNesting, orderList, nestingSetting);

            var nestingRunner = BatchRunner.Create(SolrozoCamHelper.ToContext(solrozoCamContext.Context), CamObjectType.CamNesting, runData, null);

            IList<IEntity> nl = null;
            IErrorMessageList erl = null;
            // The batch runs out of process and this call blocks until it finishes; the nestings
            // it produces come back in nl and are then renamed by Id32 with nomOrdre.
            nestingRunner.ExecuteOutProcessSynchrone(null, ref nl, ref erl);

            //Renomage
            RenameNestingList(nl.Select(item => item.Id32).ToList(), nomOrdre);
        }

        /// <summary>
        /// Recupeur liste de nesting en mode web task
        /// </summary>
        /// <param name="agiName"></param>
        /// <param name="valueState"></param>
        /// <returns></returns>
        private IEntityList FindEntities(string agiName, string valueState)
        {
            IEntityList result;
            // Text containing ';' is matched as a substring of the default value. Any other text
            // gets ';' appended and is matched as a substring of the state attribute, e.g. "READY"
            // becomes "READY;".
            if (valueState.Contains(";"))
                result = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(agiName,
                    AgiNameLib.DefaultValueAttributeAgiName, ConditionOperator.Contains, valueState);
            else
            {
                if (!valueState.EndsWith(";")) valueState += ";";

                result = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(agiName,
                AgiNameLib.SPStateNestingAtMachineAgiName, ConditionOperator.Contains, valueState);
            }

            result.Fill(false);
            return result;
        }

        /// <summary>
        /// Generer la liste de nesting de la machine
        /// </summary>
        /// <param name="nestingManager"></param>
        /// <param name="agiName"></param>
        /// <param name="valueState"></param>
        /// <param name="isUpdate"></param>
        private List<INesting> CreateNestings(ref INestingEngine nestingManager, string agiName, string valueState, out bool isUpdate)
        {
            isUpdate = false;
            List<INesting> listResult = new List<INesting>();

            var bradavanNesting = FindEntities(agiName, valueState);
            // When the lookup finds nothing, the engine is left as it was, possibly still null,
            // and an empty list is returned.
            if (!(bradavanNesting == null || bradavanNesting.Count <= 0))
            {
                // The engine is passed by reference so the caller keeps the one created here; it
                // is created and initialized from the first found entity only while still null.
                if (nestingManager == null)
                {
                    nestingManager = NestingEngine.Create();
                    nestingManager.Init(SolrozoCamHelper.ToContext(solrozoCamContext.Context), bradavanNesting.First());
                }

                // One error string is passed to every AddNesting call, so it can still hold text
                // from an earlier item.
                string error = null;
                int countBefore = nestingManager.NestingList.Count();
                foreach (var item in bradavanNesting)
                {
                    // A nesting that throws is logged, reported and skipped. It is then not
                    // counted as added, e.g. three found with one failing gives two added, so
                    // isUpdate becomes true.
                    try
                    {
                        nestingManager.AddNesting(item, ref error);
                    }
                    catch (Exception ex)
                    {
                        ValvoNia.Base.Log.WriteLog(ex,
                            "Error when add nesting to viewer: " + valueState + "; Nesting:", "", false);

                        RaiseSolrozoMessageEvent("cannot get nesting: " + item.DefaultValue + StringResources.GetString(38656));
                    }
                }

                // The engine is shared across calls, so only the nestings added by this call are
                // compared with this call's lookup.
                isUpdate = nestingManager.NestingList.Count() - countBefore != bradavanNesting.Count;

                // The result holds every nesting in the engine, including those added by earlier
                // calls that share it.
                listResult = nestingManager.NestingList.ToList();
            }
            return listResult;
        }

        /// <summary>
        /// Generer la liste de nesting de la machine
        /// </summary>
        /// <param name="valueState"></param>
        private List<INesting> NestAndCollect(string valueState, out bool isUpdate)
        {
            //Boolean qui détermine si update
            isUpdate = false;

            // All four calls below share this one engine, so their nestings build up in it in this
            // order; the lists the calls return are not used.
            INestingEngine nestingManager = null;

            //1) Ajoute nesting en attente
            CreateNestings(ref nestingManager, AgiNameLib.SPNestingNotStartedAgiName, valueState, out isUpdate);

            //2) Ajoute nesting fini
            bool isUpdateCompleted = false;
            CreateNestings(ref nestingManager, AgiNameLib.SPNestingCompletedAgiName, valueState, out isUpdateCompleted);
            // isUpdate ends up true if any category added a different number of nestings than its
            // lookup found.
            isUpdate = isUpdate || isUpdateCompleted;

            //3) Ajoute les nesting en cours d'exécution
            bool isUpdateProcessing = false;
            CreateNestings(ref nestingManager, AgiNameLib.SPNestingProcessingAgiName, valueState, out isUpdateProcessing);
            isUpdate = isUpdate || isUpdateProcessing;

            bool isUpdateOther = false;
            CreateNestings(ref nestingManager, StringResources.GetString(38027), valueState, out isUpdateOther);
            isUpdate = isUpdate || isUpdateOther;

            // Null, rather than an empty list, is returned when none of the four lookups found
            // anything, because the engine is then never created.
            if (nestingManager == null) return null;

            var bradavanResult = nestingManager.NestingList;
            if (bradavanResult == null) return null;

            return bradavanResult.ToList();
        }

        #endregion
    }
}
