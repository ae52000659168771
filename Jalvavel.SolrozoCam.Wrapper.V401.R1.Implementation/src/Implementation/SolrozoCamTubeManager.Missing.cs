// The 4.0.1 tube manager's translation table and the three members 048's tube front asks of a later version, which no 4.0.1 piece holds; written from their callers here and from the 4.0.2 (135) and 4.0.3 (080) tube managers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Actcut.ResourceManager;
using Actcut.TubeModelManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Solrozo.BaseUI.ErrorMessage;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using SolrozoCamNestingTube = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    public partial class SolrozoCamTubeManager
    {
        /// <summary>
        /// The translation keys and message formats the tube manager reads as SolrozoTradConstants (from 048's
        /// SolrozoCamTranslateCommon, in no part): message texts and translation keys are empty.
        /// </summary>
        private static class SolrozoTradConstants
        {
            internal const string Automarking = "";
            internal const string ClearDeletedEntities = "";
            internal const string ConveyorIsNotExists = "";
            internal const string CreateMachinableTubeList = "";
            internal const string CreateNestingTubeListe = "";
            internal const string CreateReferenceTubeListe = "";
            internal const string Cut3dMachineIsNull = "";
            internal const string CuttingMachineNotFoundInConnectedModule = "";
            internal const string ImportTubeIdentificationListe = "";
            internal const string IsNotProductible = "";
            internal const string JobIsNotFound = "";
            internal const string JobTaskListCount = "";
            internal const string MachinableTubeIsCreated = "";
            internal const string NbTimes = "";
            internal const string NestPartIsCreated = "";
            internal const string NestingTubeDegradation = "";
            internal const string NotFound = "";
            internal const string ProdUnitListDeletionError = "";
            internal const string ProductableTubeDeletComment = "";
            internal const string Production = "";
            internal const string ToEnd = "";
            internal const string ToResetMustBeExecuted = "";
            internal const string ToStart = "";
            internal const string TubeNestingBatchLine = "";
            internal const string TubeQualityGettingQualities = "";
            internal const string TubeQualityIsNotFilled = "";
        }

        /// <summary>
        /// The plate nestings of a material's plates, read back from the engine (as 080 and 135 read them): each plate's nesting tubes
        /// (its name cut at "_unlocked") from the sequenced, to-cut and closed tables, converted as the batch's nestings are, with their details.
        /// Null, with an error, when the material has no plate.
        /// </summary>
        public List<PlateNesting> ReadNestingTube(MaterialData materialData)
        {
            if (materialData == null || materialData.PlateNestings == null || materialData.PlateNestings.Count == 0)
            {
                RaiseSolrozoCAMError(Traduction.TradWord("Reconnaissance des tôles") + Traduction.TradWord(": Aucune tôle trouvée sur la matière"));
                return null;
            }
            List<SolrozoCamNestingTube> nestingTubeList = new List<SolrozoCamNestingTube>();
            foreach (PlateNesting plate in materialData.PlateNestings)
            {
                string name = plate.Name;
                if (name.Contains("_unlocked"))
                    name = name.Substring(0, name.IndexOf("_unlocked"));
                List<SolrozoCamNestingTube> stages = GetNestingStages(name);
                if (stages != null)
                    nestingTubeList.AddRange(stages);
            }
            return FormatTubeDataToUserData(materialData, nestingTubeList, true);
        }

        /// <summary>
        /// The cut conditions each material can be cut with on its workshop's machine (id and name, the machine's default
        /// first), as 080 lists them; the machine is looked up again only when the workshop changes. Null when no material
        /// gave any.
        /// </summary>
        public Dictionary<MaterialData, List<Tuple<int, string>>> GetMaterialDataAmperage(List<MaterialData> materialDataList)
        {
            int workShopId = -1;
            ICut3DMachine cutMachine = null;
            Dictionary<MaterialData, List<Tuple<int, string>>> result = null;
            foreach (MaterialData material in materialDataList)
            {
                if (workShopId == -1 || material.WsId != workShopId)
                {
                    if (!GetWorkshop(material.WsName, out SolrozoCamCuttingMachine cuttingMachine, out cutMachine))
                    {
                        workShopId = -1;
                        continue;
                    }
                    workShopId = material.WsId;
                }
                if (cutMachine != null)
                {
                    if (!GetCandidateList(cutMachine, material, out List<Tuple<int, string>> candidates))
                        RaiseSolrozoCAMError("Cannot retreave cut condition for material '" + material.MaterialCode + "' in workshop '" + material.WsName + "'");
                    else
                    {
                        if (result == null)
                            result = new Dictionary<MaterialData, List<Tuple<int, string>>>();
                        if (!result.ContainsKey(material))
                            result.Add(material, candidates);
                    }
                }
            }
            return result;
        }

        private bool GetCandidateList(ICut3DMachine cuttingMachineActcut, MaterialData materialData, out List<Tuple<int, string>> candidateList)
        {
            candidateList = new List<Tuple<int, string>>();
            var materalManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            IEntity materialEnt = SolrozoCamHelper.ToEntity(materalManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false));
            if (materialEnt == null)
                return false;
            IEnumerable<IEntity> allCandidates;
            try
            {
                allCandidates = cuttingMachineActcut.Cut3DMachineInfo.GetAvailableConditionForMaterialList(materialEnt);
            }
            catch
            {
                cuttingMachineActcut.Cut3DMachineInfo.Init(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), cuttingMachineActcut.MachineEntity);
                allCandidates = cuttingMachineActcut.Cut3DMachineInfo.GetAvailableConditionForMaterialList(materialEnt);
            }
            if (allCandidates != null && allCandidates.Any())
            {
                GetCutCondition(cuttingMachineActcut, materialData, out IEntity candidate);
                foreach (IEntity item in allCandidates)
                {
                    if (candidate != null && item.Id32 == candidate.Id32)
                        candidateList.Insert(0, new Tuple<int, string>(item.Id32, item.DefaultValue));
                    else
                        candidateList.Add(new Tuple<int, string>(item.Id32, item.DefaultValue));
                }
            }
            return candidateList.Count > 0;
        }

        /// <summary>
        /// The workshop sheets of bars (as 080 and 135 make them): each bar's tube cuttings are sent to the workshop, and its tube
        /// weldings' workshop documents written as PDF into the tube workshop sheet folder; the names of the PDF files written.
        /// Null for no bar.
        /// </summary>
        public List<string> ExportWorkshopSheet(List<string> barGuidList)
        {
            if (barGuidList == null || barGuidList.Count == 0)
                return null;
            IErrorMessageList errorMessageExportList = null;
            List<string> workshopFileName = new List<string>();
            IContext context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
            string workshopeTubeSheetPath = SolrozoPathHelper.GetTubeWorkshopSheetPath();
            if (!System.IO.Directory.Exists(workshopeTubeSheetPath))
                System.IO.Directory.CreateDirectory(workshopeTubeSheetPath);
            try
            {
                foreach (string barGuid in barGuidList)
                {
                    IEnumerable<IEntity> tubeCuttingList = FindNestingTubes("TubeCutting", barGuid);
                    if (tubeCuttingList != null && tubeCuttingList.Count() > 0)
                    {
                        IActcutWorkshopTubeManager actcutWorkshopTubeManager = ActcutWorkshopTubeManager.Create();
                        BookNestingBarTubeData bookNestingBarTubeData = new BookNestingBarTubeData(context, tubeCuttingList, false);
                        ITransaction trans = context.CreateTransaction();
                        errorMessageExportList = null;
                        actcutWorkshopTubeManager.SendNestingTubeToWorkshop(trans, tubeCuttingList, bookNestingBarTubeData, (ProgressWorkerMessage)null, ref errorMessageExportList);
                        if (errorMessageExportList != null && errorMessageExportList.Count > 0)
                            RaiseSolrozoCAMError(PrettyPrintingErrorList(errorMessageExportList).ToString());
                        trans.Save();
                    }
                    IEnumerable<IEntity> tubeWeldingList = FindNestingTubes("TubeWelding", barGuid);
                    if (tubeWeldingList != null && tubeWeldingList.Count() > 0)
                        GeneratePdfFromTubeDrawing(context, workshopeTubeSheetPath, tubeWeldingList, ref workshopFileName);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "ExportWorkshopSheet", "", false);
            }
            return workshopFileName;
        }

        /// <summary>Writes each entity's workshop document as PDF into the folder and adds the names of the files found written.</summary>
        private bool GeneratePdfFromTubeDrawing(IContext context, string outputFolder, IEnumerable<IEntity> entities, ref List<string> fileNames)
        {
            if (entities == null || entities.Count() == 0)
                return false;
            if (fileNames == null)
                fileNames = new List<string>();
            try
            {
                IActcutWorkshopDocumentTubeManager documentManager = ActcutWorkshopDocumentTubeManager.Create();
                foreach (IEntity entity in entities)
                {
                    if (!documentManager.GenerateNestingTubeWorkshopDocument(context, entity))
                        continue;
                    string sheetName = entity.DefaultValue;
                    documentManager.ExtractNestingWorkshopDocumentAsPdf(context, entity, outputFolder, sheetName);
                    if (File.Exists(Path.Combine(outputFolder, sheetName + ".pdf")))
                        fileNames.Add(sheetName + ".pdf");
                }
            }
            catch (IOException ex)
            {
                Log.WriteLog(ex, "ExtractTubeWorkshopDocumentAsPdf", "", false);
                return false;
            }
            return true;
        }
    }
}
