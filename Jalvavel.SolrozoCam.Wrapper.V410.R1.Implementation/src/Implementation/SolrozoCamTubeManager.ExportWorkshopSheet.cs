/*
 * Sends each bar's remaining nested tubes to the workshop and writes workshop documents for its
 * remaining workings into the tube workshop sheet folder, gathering the results in one list. Each
 * bar is handled in turn: first the send, which runs in its own transaction, then the document
 * generation. The private helpers cover the other steps. They look up a cutting machine and its
 * matching workshop cell, run automatic tooling on tube nestings, create reference tubes from nest
 * parts, and find a default cutting condition. Helpers that can fail report through
 * RaiseSolrozoCAMError, and GroupErrorMessages merges repeated error texts into one report first.
 */
using Solrozo.BaseUI.ErrorMessage;
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.TubeModelManager;
using Actcut.TubeModelManagerUI;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.TubeNestingManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Cad;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Jalvavel.SolrozoCam.Wrapper.V410.R1;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Returns null for a null or empty list, otherwise a list that may be empty. Any exception
        /// stops the loop, is logged and is not rethrown, so the caller gets only what was gathered
        /// for the bars handled before the failure.
        /// </summary>
        public List<string> ExportWorkshopSheet(List<string> barGuidList)
        {
            if (barGuidList == null || barGuidList.Count == 0)
            {
                return null;
            }
            List<string> resultList = new List<string>();
            IContext tubeContext = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
            // The folder is created once before the loop, so every GenerateWorkshopDocuments call
            // can write into it.
            string sheetPath = SolrozoPathHelper.GetTubeWorkshopSheetPath();
            if (System.IO.Directory.Exists(sheetPath) == false)
            {
                System.IO.Directory.CreateDirectory(sheetPath);
            }
            IErrorMessageList errorMessageList = null;
            try
            {
                foreach (string barGuid in barGuidList)
                {
                    // Each bar is queried twice by its guid, first for remaining tubes and then
                    // for remaining workings, and each set is processed only when it is non-empty.
                    IEnumerable<IEntity> remainingTubes = GetNestingTubeList(EntityType.RemainingTubeEntity, barGuid);
                    if (remainingTubes != null && remainingTubes.Count() > 0)
                    {
                        // A new workshop manager and transaction are made for each bar, so each
                        // bar's send is saved on its own.
                        IActcutWorkshopTubeManager tubeManager = ActcutWorkshopTubeManager.Create();
                        BookNestingBarTubeData barData = new BookNestingBarTubeData(tubeContext, remainingTubes, false);
                        ITransaction tubeTransaction = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).CreateTransaction();
                        // errorMessageList is collected per bar, and a bar's errors are reported.
                        errorMessageList = null;
                        // Errors come back through the ref list.
                        tubeManager.SendNestingTubeToWorkshop(tubeTransaction, remainingTubes, barData, null, ref errorMessageList);
                        if (errorMessageList != null && errorMessageList.Count > 0)
                        {
                            // Repeated messages are merged with their counts before they are
                            // reported, and the save follows in the same iteration.
                            RaiseSolrozoCAMError(GroupErrorMessages(errorMessageList).ToString());
                        }
                        tubeTransaction.Save();
                    }
                    IEnumerable<IEntity> remainingWorkings = GetNestingTubeList(EntityType.RemainingTubeWorkingEntity, barGuid);
                    if (remainingWorkings != null && remainingWorkings.Count() > 0)
                    {
                        GenerateWorkshopDocuments(tubeContext, sheetPath, remainingWorkings, ref resultList);
                    }
                }
            }
            catch (Exception exception)
            {
                // The exception is logged under the method name.
                ValvoNia.Base.Log.WriteLog(exception, "ExportWorkshopSheet", "", false);
            }
            return resultList;
        }

        public bool UpdatePartReference(Dictionary<int, int> partReferenceList)
        {
            return false;
        }

        /// <summary>
        /// Works in two steps: it finds the cutting machine by id, then the 3D cut machine by that
        /// machine's Id. At the first miss it raises an error with the id or default value appended
        /// and returns false. cutMachine stays null on either failure.
        /// </summary>
        private bool FindSelectedMachine(string machineId, out SolrozoCamCuttingMachine cuttingMachine, out ICut3DMachine cutMachine)
        {
            SolrozoCam3DCuttingMachineManager cuttingMachineManager = null;
            cutMachine = null;
            cuttingMachineManager = new SolrozoCam3DCuttingMachineManager(this.SolrozoCamContext);
            cuttingMachine = cuttingMachineManager.GetCutMachine(machineId);

            if (cuttingMachine == null)
            {
                RaiseSolrozoCAMError("Machine_End_Nesting_KO" + machineId);
                return false;
            }

            cutMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCut3DMachine(cuttingMachine.Id));
            if (cutMachine == null)
            {
                RaiseSolrozoCAMError("Machine_Error_Nesting_KO" + cuttingMachine.DefaultValue);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks the first workshop cell whose DefaultValue equals the cutting machine's
        /// DefaultValue. When no cell matches, it raises an error and returns false with the out
        /// value null.
        /// </summary>
        private bool FindNestingWorkshopMachine(IContext tubeContext, SolrozoCamCuttingMachine cuttingMachine, out IEntity nestingWorkshopMachine)
        {
            IEnumerable<IEntity> nestingWorkshopList = null;
            nestingWorkshopMachine = null;
            nestingWorkshopList = MachineManager.GetCut3DCellEntityList(tubeContext);
            nestingWorkshopMachine = nestingWorkshopList.FirstOrDefault(x => x.DefaultValue == cuttingMachine.DefaultValue);
            if (nestingWorkshopMachine == null)
            {
                RaiseSolrozoCAMError("Atelier_Machine_End_Nesting_KO" + cuttingMachine.DefaultValue + "Atelier_Machine_End_Nesting_Info");
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty list returns false without tooling, while a null list is passed on to the
        /// tooling call unchanged.
        /// </summary>
        private bool TubeAutoTooling(IContext tubeContext, List<IEntity> nestingList)
        {
            if (nestingList != null)
            {
                if (nestingList.Count == 0)
                {
                    return false;
                }
            }

            IErrorMessageList tubeErrorList = null;
            bool result = false;
            TubeAutoToolingData tubeToolingData = new TubeAutoToolingData();
            // Force is false, so tooling is not forced.
            tubeToolingData.Force = false;
            result = TubeNestingMachineImpl.MachinableTubeAutoToolingSync(tubeContext, Actcut.ActcutModelHelper.CamObjectType.Invalid, nestingList, tubeToolingData, false, ref tubeErrorList);
            // Errors are reported, but the tooling call's own result is still what gets returned.
            if (tubeErrorList != null)
            {
                if (tubeErrorList.Count > 0)
                {
                    StringBuilder str = GroupErrorMessages(tubeErrorList);
                    RaiseSolrozoCAMError(str.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Always returns true. The out list holds only the tubes that were actually created, so
        /// the caller must check its count.
        /// </summary>
        private bool CreateReferenceTube(IContext tubeContext, MaterialData materialData, out List<IEntity> tubeGuidList)
        {
            tubeGuidList = new List<IEntity>();
            int partCount = 1;
            foreach (NestPart part in materialData.NestParts)
            {
                long tubeId = 0;
                // A part whose Guid does not parse as a long is skipped and not counted. For
                // example, with three parts where the second Guid is "abc", the progress messages
                // read 1 of 3 and 2 of 3.
                if (long.TryParse(part.Guid, out tubeId) == true)
                {
                    IEntity tubeEntity = tubeContext.EntityManager.GetEntity(tubeId, EntityType.TubeEntity);
                    if (tubeEntity == null)
                    {
                        RaiseSolrozoCAMError(string.Format("Part_End_Nesting_KO", tubeId, materialData.WsName));
                    }
                    // The reference tube is created from the found tube with the part's quantity.
                    IEntity createdTube = EntityCreationHelper.CreateToProduceReferenceTube(tubeContext, tubeEntity, part.Quantity);
                    if (createdTube != null)
                    {
                        // The job data is filled in before the tube is saved and added to the
                        // list.
                        FillJob(part, createdTube, encoder);
                        RaiseSolrozoMessageEvent(string.Format("Part_Step_Nesting_OK", partCount, materialData.NestParts.Count, createdTube.DefaultValue));
                        createdTube.Save();
                        tubeGuidList.Add(createdTube);
                    }
                    else
                    {
                        // A tube that could not be created still uses up a progress number, with a
                        // translated word in place of a tube name.
                        RaiseSolrozoMessageEvent(string.Format("Part_Step_Nesting_OK", partCount, materialData.NestParts.Count, ValvoNia.Base.Traduction.TradWord("Tube_Non_Creer")));
                    }
                    partCount++;
                }
            }
            return true;
        }

        /// <summary>
        /// Groups errors by message text and counts each group. The builder starts with a newline,
        /// then adds one line per distinct message as "(count) message". For example, errors A, A
        /// and B give a newline followed by "(2) A" and "(1) B".
        /// </summary>
        private static StringBuilder GroupErrorMessages(IErrorMessageList errorList)
        {
            IErrorMessageList tubeErrorList = errorList;
            var dict = tubeErrorList
                .GroupBy(x => x.Message)
                .ToDictionary(keySelector: id => id.Key, elementSelector: id => id.Count());
            StringBuilder sb = new StringBuilder(Environment.NewLine);
            foreach (KeyValuePair<string, int> entry in dict)
            {
                sb.AppendLine(string.Format("({0}) {1}", entry.Value, entry.Key));
            }
            return sb;
        }

        private bool GetDefaultLuminocouleur(ICut3DMachine cutMachine, MaterialData materialData, out IEntity defaultCondition)
        {
            defaultCondition = null;
            SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            // The material is looked up from the grade code and thickness in materialData.
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity luminocouleurMaterial = materialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true);
            IEntity luminoEntity = (luminocouleurMaterial == null) ? null : SolrozoCamHelper.ToEntity(luminocouleurMaterial);
            if (luminoEntity != null)
            {
                // If the first lookup throws, the machine info is initialised from the context and
                // machine entity and the lookup is tried once more. An exception from the retry
                // propagates to the caller.
                try
                {
                    defaultCondition = cutMachine.Cut3DMachineInfo.GetDefaultCondition(luminoEntity);
                }
                catch
                {
                    cutMachine.Cut3DMachineInfo.Init(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), cutMachine.MachineEntity);
                    defaultCondition = cutMachine.Cut3DMachineInfo.GetDefaultCondition(luminoEntity);
                }
            }
            // Returns false both when no material is found and when no default condition exists.
            return defaultCondition != null;
        }
    }
}
