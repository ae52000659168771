// The 4.0.2 tube manager's name tables and the three members 048's tube front asks of a later version, which no 4.0.2 piece holds; written from their callers here and from the 4.0.3 tube manager (080).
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
using INestingTube = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public partial class SolrozoCamTubeManager
    {
        /// <summary>
        /// The reference tube's fields a part's tube is found by (the 4.0.1 tube manager's (123) names at the same place: the
        /// part's reference and the 3D machine).
        /// </summary>
        private static class ReferenceParts
        {
            internal const string ReferenceGeneratorId = ReferenceField;
            internal const string CutId = "_CUT_3D_MACHINE";
        }

        /// <summary>
        /// The names this class reads as SolrozoConstants.SolrozoModel/EntityPart/Exceptions (018's SolrozoConstants holds none of
        /// them). The engine's records are this class's own where it names them, the bar fields as the 4.0.3 tube manager (080)
        /// has them, others chosen; the property names of the engine's nesting objects, read by reflection, and the status
        /// values are chosen (each its own name: nothing shows them); message texts and translation keys are empty.
        /// </summary>
        private static class SolrozoConstants
        {
            internal static class SolrozoModel
            {
                internal static class CommandTube
                {
                    internal const string BtImportStepTube = "";
                    internal const string BtMachinableList = "";
                    internal const string BtMachinableListError = "";
                    internal const string BtMachinableListErrorBar = "";
                    internal const string BtMachinableListSequenced = "";
                    internal const string BtMachinableListSequencedStart = "";
                }

                internal static class CNCCommandParametersTube
                {
                    internal const string ERRORPARTIFLAG = "";
                }

                internal static class MaterialData
                {
                    internal const string MBUILDSTOCKPLATEENTITY = "";
                    internal const string MGENERATECNCLISTCOUNTER = "";
                    internal const string MGENERATECNCLISTERROR = "";
                    internal const string MGENERATECNCLISTSTART = "";
                    internal const string MIMPORTSTEPLISTCOUNTER = "";
                    internal const string MIMPORTSTEPLISTERRORFLAG = "";
                    internal const string MIMPORTSTEPLISTWARNFLAG = "";
                    internal const string MNESTINGCNCLISTERROR = "";
                    internal const string MNESTINGCNCLISTSTART = "";
                    internal const string MNESTINGLISTTUBE = "";
                    internal const string MNESTINGLISTTUBECOUNTER = "";
                    internal const string MNESTINGLISTTUBENODATA = "";
                }

                internal static class PlateNesting
                {
                    internal const string NT = "NT";
                    internal const string QTY = "QTY";
                    internal const string NOTC = "NOTC";
                    internal const string T = "T";
                    internal const string LU = "LU";
                    internal const string NC = "NC";
                    internal const string RT = "RT";
                    internal const string FL = "FL";
                    internal const string POSES = "POSES";
                    internal const string F = "F";
                    internal const string KEY = "KEY";
                    internal const string GUID_PN = "GUID_PN";
                    internal const string COUT = "COUT";
                    internal const string RESTE_DE_MATIER = "RESTE_DE_MATIER";
                    internal const string RESTE_DE_MTER = "RESTE_DE_MTER";
                }

                internal static class PnNestResult
                {
                    internal const string FR = "FR";
                    internal const string TY = "TY";
                    internal const string REFS = "REFS";
                }

                internal static class PnPosition
                {
                    internal const string QTY = "QTY";
                    internal const string REF = "REF";
                    internal const string REF4 = "REF4";
                    internal const string REFERENCY = "REFERENCY";
                    internal const string REFERENCY3 = "REFERENCY3";
                    internal const string SET = "SET";
                    internal const string ID = "ID";
                    internal const string PX = "PX";
                    internal const string A = "A";
                    internal const string SY = "SY";
                    internal const string SZ = "SZ";
                }
            }

            internal static class EntityPart
            {
                internal static class TreeItem
                {
                    internal const string REFERENCE_TUBE = EntityNestingTable;
                    internal const string TO_PRODUCE_REFERENCE_TUBE = EntityToProduceNestingTable;

                    internal static class BATCH_BAR_TUBE
                    {
                        internal const string BAR_CODE = "_BAR_CODE";
                        internal const string BAR_LENGTH = "_BAR_LENGTH";
                        internal const string MATERIAL = "_MATERIAL";
                        internal const string PROFILE_ID_FIELD = "_PROFILE_ID";
                    }

                    internal static class CLOSED_NESTING_TUBE
                    {
                        internal const string NAME = NameField;
                        internal const string REVISION_TAG = "_REVISION_TAG";
                        internal const string CUTTING_TOOL_XML = "_CUTTING_TOOL_XML";
                    }

                    internal static class MACHINING_SEQUENCE
                    {
                        internal const string VERSION = "VERSION";
                    }
                }
            }

            internal static class Exceptions
            {
                internal const string NOID_WORKSPACE = "";
                internal const string NOID_CUTTING_MACHINE = "";
                internal const string MSTOCKPLATEENTITYNULL = "";
                internal const string ENDPARENTHESE = "";
            }
        }

        /// <summary>
        /// The plate nestings of a material's plates, read back from the engine (as 080 reads them): each plate's nesting tubes
        /// (its name cut at "_unlocked") from the sequenced, to-cut and closed tables, converted as the batch's nestings are.
        /// Null, with an error, when the material has no plate.
        /// </summary>
        public List<PlateNesting> ReadNestingTube(MaterialData materialData)
        {
            if (materialData == null || materialData.PlateNestings == null || materialData.PlateNestings.Count == 0)
            {
                RaiseSolrozoCAMError(Traduction.TradWord("Reconnaissance des tôles") + Traduction.TradWord(": Aucune tôle trouvée sur la matière"));
                return null;
            }
            List<INestingTube> nestingTubeList = new List<INestingTube>();
            foreach (PlateNesting plate in materialData.PlateNestings)
            {
                string name = plate.Name;
                if (name.Contains("_unlocked"))
                    name = name.Substring(0, name.IndexOf("_unlocked"));
                List<INestingTube> stages = GetNestingStages(name);
                if (stages != null)
                    nestingTubeList.AddRange(stages);
            }
            return UpdateCreatedNestingTube(materialData, nestingTubeList, true);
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
                    if (!GetCuttingMachine(material.WsName, out SolrozoCamCuttingMachine cuttingMachine, out cutMachine))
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
                GetDefaultCutCondition(cuttingMachineActcut, materialData, out IEntity candidate);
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
        /// The workshop sheets of bars (as 080 makes them): each bar's tube cuttings are sent to the workshop, and its tube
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
                    IEnumerable<IEntity> tubeCuttingList = GetNestingEntityList("TubeCutting", barGuid);
                    if (tubeCuttingList != null && tubeCuttingList.Count() > 0)
                    {
                        IActcutWorkshopTubeManager actcutWorkshopTubeManager = ActcutWorkshopTubeManager.Create();
                        BookNestingBarTubeData bookNestingBarTubeData = new BookNestingBarTubeData(context, tubeCuttingList, false);
                        ITransaction trans = context.CreateTransaction();
                        errorMessageExportList = null;
                        actcutWorkshopTubeManager.SendNestingTubeToWorkshop(trans, tubeCuttingList, bookNestingBarTubeData, (ProgressWorkerMessage)null, ref errorMessageExportList);
                        if (errorMessageExportList != null && errorMessageExportList.Count > 0)
                            RaiseSolrozoCAMError(BuildErrorMessage(errorMessageExportList).ToString());
                        trans.Save();
                    }
                    IEnumerable<IEntity> tubeWeldingList = GetNestingEntityList("TubeWelding", barGuid);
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
