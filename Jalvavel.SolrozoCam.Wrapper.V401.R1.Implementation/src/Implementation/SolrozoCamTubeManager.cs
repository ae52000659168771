/*
 * Drives the tube CAM library through three production stages: ImportStepFileList turns CAD files
 * into reference tubes, CreateMachinableTubeList turns them into machinable tubes and runs
 * auto-tooling, and CreateNestingTubeBatchOrder builds a batch order, runs the nesting
 * synchronously and reads the results back by reflection into PlateNesting records. The NestPart
 * Guid returned by the import holds an entity id, and the later stages parse it back as a long.
 * The stages resolve the cutting machine, its 3D cell, cut conditions and qualities through shared
 * private helpers. They report problems through RaiseSolrozoCAMError and progress through
 * RaiseSolrozoMessageEvent, and return null or false when a lookup fails. Nesting outputs and job
 * result files go to a per-material directory under the temp root, and further members find
 * nestings by name and delete nestings, bars and reference tubes inside transactions.
 */
using Actcut.ActcutModelHelper;
using Actcut.ResourceManager;
using Actcut.SolidIdentifierManager;
using Actcut.TubeModelManager;
using Actcut.TubeModelManagerUI;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Remoting.Interfaces;
using ValvoNia.Base.Tools;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using SolrozoCamEntity = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity;
using SolrozoCamNestingTube = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube;
using Encoder = ValvoNia.Base.Tools.Encoder;
using Directory = System.IO.Directory;


namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Connection context shared by every member. Each database access converts its Context
        /// with SolrozoCamHelper.ToContext, so it must be set, through the constructor or the
        /// property, before any public method is called.
        /// </summary>
        private ISolrozoCamContext _solrozoCamContext;

        public ISolrozoCamContext SolrozoCamContext { get => _solrozoCamContext; set => _solrozoCamContext = value; }

        /// <summary>
        /// Entity type names passed to EntityManager lookups. The three nesting table names below
        /// are searched in the order sequenced, to-cut, closed whenever nestings are found by name.
        /// </summary>
        private const string EntityReferenceTube = "_REFERENCE_TUBE";
        private const string EntityProduceReferenceTube = "_TO_PRODUCE_REF_TUBE";
        internal const string EntitySequencedNestingTable = "_SEQUENCED_NESTING_TUBE";
        internal const string EntityToCutNestingTable = "_TO_CUT_NESTING_TUBE";
        private const string EntityClosedNestingTable = "_CLOSED_NESTING_TUBE";

        /// <summary>
        /// FieldName is the field matched with a Like condition when nesting tubes are looked up by
        /// name.
        /// </summary>
        private const string FieldReference = "_REFERENCE";
        private const string FieldName = "_NAME";

        private IActcutReferenceTubeManager _actcutReferenceTubeManager;

        /// <summary>
        /// Creates the reference tube manager on first access and caches it. Imports, machinable
        /// tube creation and the reference tube and bar deletions on this instance therefore share
        /// one manager.
        /// </summary>
        private IActcutReferenceTubeManager actcutReferenceTubeManager
        {
            get
            {
                if (_actcutReferenceTubeManager == null)
                {
                    _actcutReferenceTubeManager = ActcutReferenceTubeManager.Create();
                }
                return _actcutReferenceTubeManager;
            }
        }

        /// <summary>
        /// Leaves the context null; SolrozoCamContext has to be assigned before any member that
        /// reads it runs.
        /// </summary>
        public SolrozoCamTubeManager() { }

        public SolrozoCamTubeManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            this._solrozoCamContext = solrozoCamContext;
        }


        /// <summary>
        /// Collects every nesting whose name matches across the sequenced, to-cut and closed tables
        /// and wraps each one for callers. It returns null rather than an empty list when nothing
        /// matches.
        /// </summary>
        public List<SolrozoCamNestingTube> GetNestingStages(string nestingName)
        {
            List<INestingTube> nestingTubeList = FindNestingStages(nestingName);
            if (nestingTubeList != null && nestingTubeList.Any())
            {
                List<SolrozoCamNestingTube> solrozoCamNestingTubeList = new List<SolrozoCamNestingTube>();
                foreach (Actcut.TubeNestingManager.INestingTube nestingTube in nestingTubeList)
                {
                    solrozoCamNestingTubeList.Add(new ImplementationSolrozoCam.NestingTube(nestingTube));
                }
                return solrozoCamNestingTubeList;
            }
            return null;
        }

        /// <summary>
        /// Imports one CAD file per NestPart into reference tubes. The returned MaterialData holds
        /// one NestPart per file that produced entities, with PartId copied and Guid set to the id
        /// of the first created entity. Missing files and unproductive parts are reported and left
        /// out, while a failed machine, cell or quality lookup returns null.
        /// </summary>
        public MaterialData ImportStepFileList(MaterialData materialData)
        {
            // Precondition: at least one NestPart, otherwise the error is raised and null returned
            // before anything is created.
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError("NestParts is null or empty");
                return null;
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoTradConstants.ImportTubeIdentificationListe) + " : " + Traduction.TradWord(SolrozoTradConstants.ToStart));

            string wsName = materialData.WsName;

            var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

            // One solid identifier engine is created for the whole run and passed by ref to every
            // CreateTubesFromCADFile call, so whatever it holds carries from one file to the next.
            // AllowGenerateNewSection lets it add sections that do not exist yet.
            ISolidIdentifierEngine SolidIEngine = ActcutTubeImportManager.Create().NewSolidIdentifierEngine(context);
            SolidIEngine.AllowGenerateNewSection = true;

            // GetWorkshop raises its own error as well, so a missing machine yields two error
            // messages.
            if (!GetWorkshop(wsName, out SolrozoCamCuttingMachine solrozoCamCuttingMachine, out ICut3DMachine Cut3dMachine))
            {
                RaiseSolrozoCAMError("Cut3dMachine " + materialData.WsName + " was not found");
                return null;
            }

            IEntity tubeCut3dCellEntity;
            if (!GetCut3dCell(context, solrozoCamCuttingMachine, out tubeCut3dCellEntity))
            {
                RaiseSolrozoCAMError("tubeCut3dCellEntity " + solrozoCamCuttingMachine.DefaultValue + " was not found");
                return null;
            }
            // The cell id and the quality id below are the same for every file in the loop.
            long tubeCut3dCellId = tubeCut3dCellEntity.Id;

            SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(_solrozoCamContext);
            IEntity quality = null;
            // A quality is looked up or created only when a material matches both grade and
            // thickness; otherwise quality stays null and the import stops with an error.
            if (materialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false) != null)
            {
                quality = materialManager.FindOrCreateQuality(materialData.MaterialCode);
            }
            if (quality == null)
            {
                RaiseSolrozoCAMError("quality " + solrozoCamCuttingMachine.DefaultValue + " was not found. Quality : " + materialData.MaterialCode + " in TubeQualityList was not found");
                return null;
            }
            long tubeQualityId = quality.Id;


            // Counts only parts whose file exists, while the total shown is NestParts.Count. With
            // three parts and the second file missing, the messages read 1/3 and 2/3.
            int iteration = 1;

            var retMat = new MaterialData(new UnitConverter())
            {
                NestParts = new List<NestPart>()
            };

            foreach (var nestPart in materialData.NestParts)
            {
                string CircularDXF = nestPart.DprFilePath;
                // A missing file is reported and skipped; it does not advance the counter and gets
                // no entry in the result.
                if (!File.Exists(CircularDXF))
                {
                    RaiseSolrozoCAMError("DXF file not exists : " + CircularDXF);
                }
                else
                {
                    IErrorMessageList errMsgList = null;
                    // errMsgList is reset to null for every file, so the errors reported below
                    // belong to this file only.
                    var bradavanEnts = actcutReferenceTubeManager.CreateTubesFromCADFile(context, CircularDXF, tubeQualityId, tubeCut3dCellId, ref SolidIEngine, ref errMsgList);

                    if (bradavanEnts != null && bradavanEnts.Count() > 0)
                    {
                        // Only the first created entity's id becomes the Guid.
                        // CreateMachinableTubeList and GetMachinableTubeEntityList later parse it
                        // as a long and load it as a reference tube.
                        var retPart = new NestPart { PartId = nestPart.PartId, Guid = bradavanEnts.First().Id.ToString() };
                        // Writes the part name and detail key into every created entity and saves
                        // each one.
                        NestingTubeDrawingUpdate(nestPart, bradavanEnts.ToList(), encoder);
                        retMat.NestParts.Add(retPart);
                        RaiseSolrozoMessageEvent(string.Format(SolrozoTradConstants.NestPartIsCreated, iteration, materialData.NestParts.Count, bradavanEnts.First().DefaultValue));
                    }
                    else
                    {
                        // string.Format ignores arguments beyond the placeholders in the format
                        // string, so the extra word is shown only if NestPartIsCreated has a slot
                        // for it.
                        RaiseSolrozoMessageEvent(string.Format(SolrozoTradConstants.NestPartIsCreated, iteration, materialData.NestParts.Count, nestPart.PartName, Traduction.TradWord(SolrozoTradConstants.IsNotProductible)));
                    }
                    // Library errors are reported even when entities were created, so a part can
                    // appear both as created and in an error.
                    if (errMsgList != null && errMsgList.Count > 0)
                    {
                        var errMsg = nestPart.PartName + " : \n" + string.Join(Environment.NewLine, errMsgList.Select(item => item.Message));
                        RaiseSolrozoCAMError(errMsg);
                    }
                    iteration++;
                }
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoTradConstants.ImportTubeIdentificationListe) + " : " + Traduction.TradWord(SolrozoTradConstants.ToEnd));

            return retMat;
        }

        /// <summary>
        /// Creates one machinable tube per NestPart whose Guid loads as a reference tube, saves
        /// them in a single transaction and then runs auto-tooling on them. It returns false only
        /// when the parts list is empty or a machine, cut condition or cell lookup fails; per-part
        /// failures are reported but still end in true.
        /// </summary>
        public bool CreateMachinableTubeList(MaterialData materialData)
        {
            bool result = false;

            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError("NestParts is null or empty");
                return result;
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoTradConstants.CreateReferenceTubeListe) + " : " + Traduction.TradWord(SolrozoTradConstants.ToStart));

            string wsName = materialData.WsName;

            var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

            if (!GetWorkshop(wsName, out SolrozoCamCuttingMachine solrozoCamCuttingMachine, out ICut3DMachine Cut3dMachine))
            {
                RaiseSolrozoCAMError("Cut3dMachine " + wsName + " was not found");
                return result;
            }

            // The cut condition depends on the material grade and thickness found for this
            // machine; see GetCutCondition.
            IEntity tubeCutConditionEntity;
            if (!GetCutCondition(Cut3dMachine, materialData, out tubeCutConditionEntity))
            {
                RaiseSolrozoCAMError("TubeCutConditionEntity " + materialData.MaterialCode + ", WsName : " + wsName + " was not found");
                return result;
            }
            long tubeCutConditionId = tubeCutConditionEntity.Id;

            IEntity tubeCut3dCellEntity;
            if (!GetCut3dCell(context, solrozoCamCuttingMachine, out tubeCut3dCellEntity))
            {
                RaiseSolrozoCAMError("tubeCut3dCellEntity " + solrozoCamCuttingMachine.DefaultValue + " was not found");
                return result;
            }

            // One transaction collects every machinable tube and is saved once after the loop, so
            // nothing is written before all parts have been processed.
            var trans = (Transaction)context.CreateTransaction();

            // The same creation data is used for every part: the cell and cut condition ids, a
            // non-reversed configuration, and the cell's DefaultValue as name.
            NewMachinableTubeData solrozoMachinableTubeData = new NewMachinableTubeData
            {
                Cut3dCellId = tubeCut3dCellEntity.Id,
                CutConditionId = tubeCutConditionId,
                IsReversedConfiguration = false,
                Name = tubeCut3dCellEntity.DefaultValue
            };

            int iteration = 1;

            var machinableTubeList = new List<IEntity>();

            foreach (NestPart nestPart in materialData.NestParts)
            {
                // Parts whose Guid does not parse as a long are skipped silently. A Guid that is
                // not found is reported and skipped.
                if (long.TryParse(nestPart.Guid, out long guid))
                {
                    // The Guid written by ImportStepFileList is loaded here as a reference tube
                    // id.
                    IEntity entity = context.EntityManager.GetEntity(guid, EntityReferenceTube);
                    if (entity == null)
                    {
                        RaiseSolrozoCAMError(String.Format("The Reference Tube with guid : {0} was not found in workshop : {1}", guid, materialData.WsName));
                        // The counter still advances for a missing tube, so message numbers stay
                        // aligned with the position in NestParts.
                        iteration++;
                        continue;
                    }

                    IErrorMessageList errMessageList = null;
                    // Errors are reported first; a tube can still come back non-null alongside
                    // them and is then kept.
                    IEntity machinableTube = actcutReferenceTubeManager.CreateMachinableTube(trans, entity, solrozoMachinableTubeData, out errMessageList);

                    if (errMessageList != null && errMessageList.Count > 0)
                    {
                        var errMsg = String.Join(Environment.NewLine, errMessageList.Select(item => item.Message));
                        RaiseSolrozoCAMError(errMsg);
                    }
                    if (machinableTube != null)
                    {
                        RaiseSolrozoMessageEvent(String.Format(SolrozoTradConstants.MachinableTubeIsCreated, iteration, materialData.NestParts.Count, machinableTube.DefaultValue));
                        machinableTubeList.Add(machinableTube);
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent(String.Format(SolrozoTradConstants.MachinableTubeIsCreated, iteration, materialData.NestParts.Count, Traduction.TradWord(SolrozoTradConstants.IsNotProductible)));

                    }

                    iteration++;
                }
            }

            // Saving before auto-tooling makes the new tubes persistent before the tooling call
            // receives them.
            trans.Save();
            RaiseSolrozoMessageEvent("- " + Traduction.TradWord(SolrozoTradConstants.CreateReferenceTubeListe) + " : " + Traduction.TradWord(SolrozoTradConstants.ToEnd));

            // An empty list skips tooling and returns false, which the next message shows as not
            // productible.
            var isAutoToolingDone = AutoToolingMakeMarking(context, machinableTubeList);

            RaiseSolrozoMessageEvent("- " + Traduction.TradWord(SolrozoTradConstants.Automarking) + " : " + (isAutoToolingDone ? Traduction.TradWord(SolrozoTradConstants.ToEnd) : Traduction.TradWord(SolrozoTradConstants.IsNotProductible)));

            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoTradConstants.CreateMachinableTubeList) + " : " + Traduction.TradWord(SolrozoTradConstants.ToEnd));

            result = true;

            return result;
        }

        /// <summary>
        /// Builds and runs a tube nesting batch for MaterialData. It creates to-produce references
        /// from NestParts, adds the stock plates as bars, runs the nesting synchronously, writes
        /// outputs to a per-material directory, archives job results and converts the nestings to
        /// PlateNesting records. It returns null on any failed lookup, otherwise a list that is
        /// empty when no job tasks came back.
        /// </summary>
        public List<PlateNesting> CreateNestingTubeBatchOrder(MaterialData materialData)
        {
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError(Traduction.TradWord(SolrozoTradConstants.ToResetMustBeExecuted) + " : " + Traduction.TradWord("NestParts is null or empty"));
                return null;
            }
            if (materialData.StockPlates == null || materialData.StockPlates.Count == 0)
            {
                RaiseSolrozoCAMError(Traduction.TradWord(SolrozoTradConstants.ToResetMustBeExecuted) + " : " + Traduction.TradWord("StockPlates is null or empty"));
                return null;
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoTradConstants.CreateNestingTubeListe) + " : " + Traduction.TradWord(SolrozoTradConstants.ToStart));

            IContext context;
            List<IEntity> machinableTubeEntityList;
            SolrozoCamCuttingMachine solrozoCamCuttingMachine;
            ICut3DMachine Cut3dMachine;
            IEntity Cut3dCell;
            IEntity tubeCutConditionEntity;
            INestingTubeBatchOrder nestingTubeBatchOrder;
            INestingTubeBatchSetting nestingTubeBatchSetting;
            INestingTubeBatchRunnerData nestingTubeBatchRunnerData;
            IList<IEntity> outJobTaskList = null;
            IErrorMessageList errMessageList = null;
            List<string> tubeNestingGuidList;

            context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

            // Runs before the machine, cell and condition checks, so to-produce reference tubes
            // are created and saved even when a later lookup fails. Its return value is not
            // checked.
            GetMachinableTubeEntityList(context, materialData, out machinableTubeEntityList);

            if (!GetWorkshop(materialData.WsName, out solrozoCamCuttingMachine, out Cut3dMachine))
            {
                RaiseSolrozoCAMError("Cut3dMachine " + materialData.WsName + " was not found");
                return null;
            }

            if (!GetCut3dCell(context, solrozoCamCuttingMachine, out Cut3dCell))
            {
                RaiseSolrozoCAMError("Cut3dCell " + solrozoCamCuttingMachine.DefaultValue + " was not found");
                return null;
            }

            if (!GetCutCondition(Cut3dMachine, materialData, out tubeCutConditionEntity))
            {
                RaiseSolrozoCAMError("tubeCutConditionEntity for material : " + materialData.MaterialCode + " and WsName : " + materialData.WsName + " was not found");
                return null;
            }

            //Get Material Quality
            SolrozoCamMaterialManager MaterialManager = new SolrozoCamMaterialManager(SolrozoCamContext);
            // FindOrCreateQuality creates the quality when none exists, so null here means
            // creation failed as well.
            IEntity matQuality = MaterialManager.FindOrCreateQuality(materialData.MaterialCode);
            if (matQuality == null)
            {
                RaiseSolrozoCAMError("QualityMat  with materialCode : " + materialData.MaterialCode + " not found");
                return null;
            }

            //Get Reference Station
            var stationNestPart = (materialData.NestParts.FirstOrDefault(np => !String.IsNullOrEmpty(np.Guid)))?.Guid;
            long refStation;
            // The station id is taken from the first NestPart with a non-empty Guid. A missing or
            // non-numeric Guid stops the batch here.
            if (!long.TryParse(stationNestPart, out refStation))
            {
                RaiseSolrozoCAMError("reference station entity for quality : " + materialData.MaterialCode + " and WsName : " + materialData.WsName);
                return null;
            }

            // The parsed id is loaded with the station entity type, and the station's
            // CUT_CONDITION field supplies the laser condition passed to the batch order.
            IEntity tubeStationEntity = context.EntityManager.GetEntity(refStation, "Actcut.Tube.Cut3dStationEntity");
            if (tubeStationEntity == null)
            {
                RaiseSolrozoCAMError(String.Format("Station {0} not found in connected module {1}", refStation, materialData.WsName));
                return null;
            }

            IEntity tubeLaserConditionEntity = tubeStationEntity.GetFieldValueAsEntity("CUT_CONDITION");
            if (tubeLaserConditionEntity == null)
            {
                RaiseSolrozoCAMError("reference station cut condition with wsName " + materialData.WsName + " was not found");
                return null;
            }

            // The order is created from the quality, the cell, the machine's default cut condition
            // and the station's condition.
            nestingTubeBatchOrder = NestingTubeBatchOrder.Create(context, CamObjectType.Tube, matQuality, Cut3dCell,
                tubeCutConditionEntity, tubeLaserConditionEntity);
            if (nestingTubeBatchOrder == null)
            {
                RaiseSolrozoCAMError("TubeNestingBatchOrder : Can't create an instance of NestingTubeBatchOrder : " + materialData.WsName);
                return null;
            }

            int line = 1;

            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoTradConstants.Production) ?? "");

            // Every to-produce tube is offered to the order; a rejected one is reported as not
            // productible and the loop goes on.
            foreach (IEntity machinableTub3D in machinableTubeEntityList)
            {
                if (nestingTubeBatchOrder.AddBatchToProduceReference(machinableTub3D, Cut3dCell, tubeCutConditionEntity) != null)
                {
                    RaiseSolrozoMessageEvent(String.Format(SolrozoTradConstants.TubeNestingBatchLine,
                        line, machinableTubeEntityList.Count, machinableTub3D.DefaultValue));
                }
                else
                {
                    RaiseSolrozoMessageEvent(String.Format(SolrozoTradConstants.TubeNestingBatchLine,
                        line, machinableTubeEntityList.Count, Traduction.TradWord(SolrozoTradConstants.IsNotProductible)));
                }

                line++;

            }

            // InitReference runs after all references are added and before GetQualities adds the
            // bars, which reads the order's SectionEntity.
            nestingTubeBatchOrder.InitReference();

            // GetQualities returns true only if at least one bar was accepted, so a batch with no
            // bars stops here.
            if (!GetQualities(context, materialData, nestingTubeBatchOrder))
            {
                RaiseSolrozoCAMError("nestingTubeBatchOrder quality error. May be no nesting launched on workshop : " + materialData.WsName);
                return null;
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoTradConstants.ToEnd) ?? "");

            // Printing, job order generation and workshop document printing are switched off, and
            // StepStop is set from a raw integer cast to BatchStep.
            nestingTubeBatchSetting = NestingTubeBatchSetting.Create();
            nestingTubeBatchSetting.UseDefaultPrinter = false;
            nestingTubeBatchSetting.GenerateJobOrder = false;
            nestingTubeBatchSetting.StepStop = (Actcut.CommonModelManager.BatchStep)2;
            nestingTubeBatchSetting.WorkshopDocumentPrint = false;

            nestingTubeBatchRunnerData = NestingTubeBatchRunnerData.Create(CamObjectType.Tube,
                new List<INestingTubeBatchOrder> { nestingTubeBatchOrder },
                nestingTubeBatchSetting);

            // No progress message object is supplied, so the runner gets null for it.
            ProgressWorkerMessage progressWorkerMessage = null;
            var nestingTubeBatchRunner = NestingTubeBatchRunner.Create(context,
                CamObjectType.Tube,
                nestingTubeBatchRunnerData, "",
                progressWorkerMessage);

            // Runs the nesting out of process and blocks until it ends, filling outJobTaskList and
            // errMessageList through ref.
            nestingTubeBatchRunner.ExecuteOutProcessSynchrone(null, ref outJobTaskList, ref errMessageList);

            if (errMessageList != null && errMessageList.Count > 0)
            {
                var errMsg = String.Join(Environment.NewLine, errMessageList.Select(item => item.Message));
                RaiseSolrozoCAMError(errMsg);
            }

            // The directory name comes from GetRootName and is also written into every nesting's
            // batch directory and name. If the directory exists, its top-level files are deleted
            // so only this run's outputs remain; subdirectories are left alone.
            var tubeWsDir = materialData.GetRootName();
            var tubeWsPath = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), tubeWsDir);

            if (!Directory.Exists(tubeWsPath))
            {
                Directory.CreateDirectory(tubeWsPath);
            }
            else
            {
                var di = new DirectoryInfo(tubeWsPath);
                FileInfo[] files = di.GetFiles();
                for (var i = 0; i < files.Length; i++)
                {
                    files[i].Delete();
                }
            }

            List<SolrozoCamNestingTube> nestingTubeList = null;

            if (outJobTaskList != null && outJobTaskList.Count > 0)
            {
                RaiseSolrozoMessageEvent(String.Format(SolrozoTradConstants.JobTaskListCount, outJobTaskList.Count));

                // New nestings are numbered after those already in materialData. With existing
                // indexes 0 and 2 numbering starts at 3; with none it starts at 1.
                int maxNestIndex = 1;
                if (materialData.PlateNestings != null && materialData.PlateNestings.Count > 0)
                {
                    maxNestIndex += materialData.PlateNestings.Max(pn => pn.Index);
                }
                // Nesting errors come back in tubeNestingGuidList and are raised as one joined
                // error.
                nestingTubeList = ReadTubeNestingInfos(context, tubeWsDir, maxNestIndex, outJobTaskList, out tubeNestingGuidList);

                if (tubeNestingGuidList != null && tubeNestingGuidList.Count > 0)
                {
                    var nestErrorString = string.Join(Environment.NewLine, tubeNestingGuidList);
                    RaiseSolrozoCAMError(nestErrorString);
                }
            }
            else
            {
                RaiseSolrozoMessageEvent("JobTaskList is null or empty");
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoTradConstants.CreateNestingTubeListe) + " : " + Traduction.TradWord(SolrozoTradConstants.ToEnd));

            // Archiving runs after the nestings are read, into the same directory, and returns at
            // once when there are no job tasks.
            ArchiveSolrozoCamJob(context, tubeWsDir, outJobTaskList);

            // forceDetails is false, but StockPlates was checked non-empty above, so positions,
            // results and stock plates are still read.
            return FormatTubeDataToUserData(materialData, nestingTubeList, false);
        }


        /// <summary>
        /// Passes the raw context without ToContext conversion.
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            var context = this.SolrozoCamContext.Context;
            // The same single-field definition list is applied to both tables.
            var customFieldList = CreateCustomFieldsDefinition();

            // A failure on the sequenced nesting table returns false. Otherwise the result for the
            // to-produce reference tube table is returned.
            if (!this.CreateCustomFields(context, EntitySequencedNestingTable, customFieldList, fixError))
            {
                return false;
            }

            return this.CreateCustomFields(context, EntityProduceReferenceTube, customFieldList, fixError);
        }

        /// <summary>
        /// Deletes every nesting whose name matches each entry. An empty or null list returns
        /// false; otherwise the result is the AND of all deletions.
        /// </summary>
        public bool DeleteBarList(List<string> removedBarList, bool deleteAllItems = false)
        {
            if (removedBarList == null || removedBarList.Count == 0)
            {
                return false;
            }

            bool succeed = true;

            foreach (var nestingTubeName in removedBarList)
            {
                // &= evaluates the call every time, so later names are still processed after a
                // failure.
                succeed &= this.DeleteNestingTubeFromName(nestingTubeName, deleteAllItems);
            }

            return succeed;
        }

        /// <summary>
        /// Deletes the reference tube for each part number. An empty or null list counts as
        /// success; a part without a matching tube is skipped without error.
        /// </summary>
        public bool Delete3DPartList(List<int> removedPartList)
        {
            bool succeed = true;

            if (removedPartList == null || removedPartList.Count == 0)
            {
                return succeed;
            }

            // One transaction is reused but saved after each part, so a failed save rolls back
            // only that part's pending changes.
            var trans = (Transaction) SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).CreateTransaction();

            foreach (var partId in removedPartList)
            {
                // The int is turned into a string because FindReferenceTube parses it back with
                // Int32.TryParse.
                var referenceTube = this.FindReferenceTube(partId.ToString());
                if (referenceTube == null)
                {
                    continue;
                }

                var referenceTubeEntity = SolrozoCamHelper.ToEntity(referenceTube);
                if(referenceTubeEntity == null)
                {
                    continue;
                }

                actcutReferenceTubeManager.DeleteReferenceTube(trans, SolrozoCamHelper.ToEntity(referenceTube));

                try
                {
                    trans.Save();
                }
                catch(Exception ex)
                {
                    // A failed save is logged, the transaction's pending deletions and
                    // modifications are cleared so the next part starts clean, and the overall
                    // result becomes false.
                    Log.WriteLog(ex, String.Format(SolrozoTradConstants.ClearDeletedEntities, 
                        referenceTubeEntity.Id32), "", false);

                    trans.ResetDeletedEntity();
                    trans.ResetModifiedEntity();
                    succeed = false;
                }
            }

            return succeed;
        }

        /// <summary>
        /// Finds a reference tube by its _REFERENCE number, optionally limited to one machine id;
        /// the default -1 means any machine. A part name that does not parse as Int32 returns null.
        /// When nothing matches, a wrapper around null is returned rather than null.
        /// </summary>
        public SolrozoCamEntity FindReferenceTube(string partName, long cutMachineId = -1)
        {
            int reference;
            if (Int32.TryParse(partName, out reference))
            {
                var context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);

                IEntityList ReferenceTubeEntityList;
                if (cutMachineId == -1)
                {
                    ReferenceTubeEntityList = context.EntityManager.GetEntityList(EntityReferenceTube, "_REFERENCE", ConditionOperator.Equal, reference);
                }
                else
                {
                    ReferenceTubeEntityList = context.EntityManager.GetEntityList(EntityReferenceTube, LogicOperator.And, "_REFERENCE", ConditionOperator.Equal, reference, "_CUT_3D_MACHINE", ConditionOperator.Equal, cutMachineId);
                }
                // Fill(false) loads the matching entities before FirstOrDefault picks the first
                // one.
                ReferenceTubeEntityList.Fill(false);

                return new ImplementationSolrozoCam.Entity(ReferenceTubeEntityList != null ? ReferenceTubeEntityList.FirstOrDefault() : null);
            }

            return null;
        }

        public bool UpdatePartReference(Dictionary<int, int> partReferenceList)
        {
            return false;
        }


        #region Private Methods

        /// <summary>
        /// Resolves the named cutting machine, then its 3D machine by id. Both out values start
        /// null, and when the second step fails the cutting machine out value is still set while
        /// the method returns false.
        /// </summary>
        private bool GetWorkshop(string wsName, out SolrozoCamCuttingMachine solrozoCamCuttingMachine, out ICut3DMachine Cut3dMachine)
        {
            Cut3dMachine = null;

            var aamManager = new SolrozoCam3DCuttingMachineManager(SolrozoCamContext);

            solrozoCamCuttingMachine = aamManager.GetCutMachine(wsName);
          
            if (solrozoCamCuttingMachine == null)
            {
                RaiseSolrozoCAMError(SolrozoTradConstants.CuttingMachineNotFoundInConnectedModule + wsName);
                return false;
            }

            Cut3dMachine = SolrozoCamHelper.ToCutMachine(aamManager.GetCut3DMachine(solrozoCamCuttingMachine.Id));
            if (Cut3dMachine == null)
            {
                RaiseSolrozoCAMError(SolrozoTradConstants.Cut3dMachineIsNull + solrozoCamCuttingMachine.DefaultValue);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Picks the first 3D cell whose _CUT_3D_MACHINE field equals the machine id; when several
        /// match, list order decides.
        /// </summary>
        private bool GetCut3dCell(IContext context, SolrozoCamCuttingMachine solrozoCamCuttingMachine, out IEntity Cut3dCell)
        {
            IEnumerable<IEntity> scneEntityList = MachineManager.GetCut3DCellEntityList(context);

            Cut3dCell = scneEntityList.FirstOrDefault(
                ent => ent.GetFieldValueAsLong("_CUT_3D_MACHINE") == solrozoCamCuttingMachine.Id);

            if (Cut3dCell == null)
            {
                RaiseSolrozoCAMError("Cut3dCell of cutting machine " + solrozoCamCuttingMachine.DefaultValue + " was not found");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Finds the material by grade and thickness and asks the machine info for that material's
        /// default condition. A missing material returns false with no error raised here.
        /// </summary>
        private bool GetCutCondition(ICut3DMachine Cut3dMachine, MaterialData materialData, out IEntity tubeCutConditionEntity)
        {
            tubeCutConditionEntity = null;

            var aamManager = new SolrozoCamMaterialManager(_solrozoCamContext);
            var tubeMaterialQuality = SolrozoCamHelper.ToEntity(aamManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false));

            if (tubeMaterialQuality != null)
            {
                try
                {
                    tubeCutConditionEntity = Cut3dMachine.Cut3DMachineInfo.GetDefaultCondition(tubeMaterialQuality);
                }
                catch
                {
                    // If the first GetDefaultCondition throws, the machine info is initialised
                    // with the context and machine entity and the call is tried once more. An
                    // exception from the retry is not caught.
                    Cut3dMachine.Cut3DMachineInfo.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), Cut3dMachine.MachineEntity);
                    tubeCutConditionEntity = Cut3dMachine.Cut3DMachineInfo.GetDefaultCondition(tubeMaterialQuality);
                }
            }

            return tubeCutConditionEntity != null;
        }

        /// <summary>
        /// Builds to-produce reference tubes, one per NestPart whose Guid parses as a long, using
        /// the part's Quantity cast to long. Each created tube gets the part name and detail key,
        /// is saved and is added to the list. Guids that do not parse are skipped silently and do
        /// not advance the counter.
        /// </summary>
        private bool GetMachinableTubeEntityList(IContext context, MaterialData materialData, out List<IEntity> machinableTubeEntityList)
        {
            machinableTubeEntityList = new List<IEntity>();

            int iteration = 1;

            foreach (NestPart nestPart in materialData.NestParts)
            {
                if (long.TryParse(nestPart.Guid, out long referenceTubeId))
                {
                    IEntity referenceTube = context.EntityManager.GetEntity(referenceTubeId, EntityReferenceTube);
                    if (referenceTube == null)
                    {
                        RaiseSolrozoCAMError(String.Format("The Reference Tube with guid : {0} was not found in workshop : {1}", referenceTubeId, materialData.WsName));
                    }

                    IEntity toProduceReferenceTube = EntityCreationHelper.CreateToProduceReferenceTube(context, referenceTube, (long)nestPart.Quantity);

                    if (toProduceReferenceTube != null)
                    {
                        NestingTubeDrawingUpdate(nestPart, toProduceReferenceTube, encoder);
                        toProduceReferenceTube.Save();
                        machinableTubeEntityList.Add(toProduceReferenceTube);
                        RaiseSolrozoMessageEvent(String.Format("{0}/{1} : {2}", iteration, materialData.NestParts.Count, toProduceReferenceTube.DefaultValue));
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent(String.Format("{0}/{1} : {2}", iteration, materialData.NestParts.Count, Traduction.TradWord(SolrozoTradConstants.IsNotProductible)));
                    }

                    iteration++;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs synchronous auto-tooling on the given tubes with Force and MakeAutoMarking both
        /// false. An empty list returns false without calling the library. Library errors are
        /// grouped by message and raised as one error.
        /// </summary>
        private bool AutoToolingMakeMarking(IContext context, List<IEntity> machinableTubeList)
        {
            StringBuilder extraInfo;

            bool isAutoToolingDone = false;

            if (machinableTubeList != null && machinableTubeList.Count == 0)
            {
                return isAutoToolingDone;
            }

            var tubeAutoToolingData = new TubeAutoToolingData()
            {
                Force = false,
                MakeAutoMarking = false
            };

            IErrorMessageList errMsgList = null;
            isAutoToolingDone = TubeNestingMachineImpl.MachinableTubeAutoToolingSync(context,
                CamObjectType.Tube, machinableTubeList, tubeAutoToolingData,
                false, ref errMsgList);

            if (errMsgList != null)
            {
                if (errMsgList.Count > 0)
                {
                    extraInfo = PrettyPrintingErrorList(errMsgList);
                    RaiseSolrozoCAMError(extraInfo.ToString());
                }
            }

            return isAutoToolingDone;
        }

        /// <summary>
        /// Names and registers the nestings produced by a batch run. Each entity gets the batch
        /// directory and the name "&lt;dir&gt;_&lt;index&gt;" counting up from startIndex, so dir
        /// "X" with startIndex 3 gives X_3, X_4 and so on. Each entity is saved and refreshed, then
        /// added to one engine initialised with the first entity. The engine's nestings are wrapped
        /// and their NC files written to disk. nestingErrorList is never null; no input returns a
        /// null list.
        /// </summary>
        private static List<SolrozoCamNestingTube> ReadTubeNestingInfos(IContext context, string tubeWsDir, int startIndex,
            IList<IEntity> nestingTubeEntityList, out List<string> nestingErrorList)
        {
            nestingErrorList = new List<string>();

            if (nestingTubeEntityList == null || nestingTubeEntityList.Count == 0)
            {
                return null;
            }

            var solrozoCamNestingTubeList = new List<SolrozoCamNestingTube>();

            INestingTubeEngine nestingTubeEngine = NestingTubeEngine.Create();
            nestingTubeEngine.Init(context, nestingTubeEntityList.First());

            int nestIndex = startIndex;

            foreach (IEntity nestingTubeEntity in nestingTubeEntityList)
            {
                // Saving and refreshing before AddNestingTube lets the engine read the entity with
                // the new directory and name in place.
                nestingTubeEntity.SetFieldValue("_BATCH_DIRECTORY", tubeWsDir);
                nestingTubeEntity.SetFieldValue("_NESTING_NAME", string.Format("{0}_{1}", tubeWsDir, nestIndex++));
                nestingTubeEntity.Save();
                nestingTubeEntity.Refresh();

                // A non-empty error string is collected, and the loop continues with the next
                // entity.
                nestingTubeEngine.AddNestingTube(nestingTubeEntity, out string nestingError);
                if (!string.IsNullOrEmpty(nestingError))
                {
                    nestingErrorList.Add(nestingError);
                }
            }

            List<INestingTube> nestingTubes = nestingTubeEngine.NestingTubeList.ToList();
            if (nestingTubes != null && nestingTubes.Any())
            {
                foreach (INestingTube nestingTube in nestingTubes)
                {
                    solrozoCamNestingTubeList.Add(new ImplementationSolrozoCam.NestingTube(nestingTube));
                    // Each call deletes only an existing .ctn file of the same name before writing
                    // its own, so every nesting's file is kept.
                    NestingTubeDrawingUpdate(context, tubeWsDir, nestingTube);
                }
            }

            return solrozoCamNestingTubeList;
        }

        /// <summary>
        /// Converts wrapped nestings to PlateNesting records. A nesting with Multiplicity above 1
        /// and some NestResult quantity above 1 is split into one record per repetition, each with
        /// Multiplicity 1 and its own share of part-set quantities. With Multiplicity 3 and a
        /// part-set position of FlamesNb 2 against a result Qty of 6, three records come out at
        /// indexes 0, 1 and 2, each with FlamesNb 2, and the Qty falls to 4, 2, 0. Other nestings
        /// are kept as one record.
        /// </summary>
        private List<PlateNesting> FormatTubeDataToUserData(MaterialData materialData, 
            List<SolrozoCamNestingTube> nestingTubeList, bool forceDetails)
        {
            var retMatNestingList = new List<PlateNesting>();

            if (nestingTubeList == null)
            {
                return retMatNestingList;
            }

            foreach (object nestingTube in nestingTubeList)
            {
                PlateNesting plateNesting = ReadPlateNesting(nestingTube, materialData, forceDetails);
                if (plateNesting == null)
                {
                    continue;
                }

                retMatNestingList.Add(plateNesting);

                if (plateNesting.Multiplicity > 1
                    && plateNesting.NestResults != null
                    && plateNesting.NestResults.Any(res => res.Qty > 1))
                {
                    // The original multiplicity is saved before the record is set to 1, because
                    // the copies below loop up to it.
                    int multiplicity = plateNesting.Multiplicity;

                    plateNesting.Multiplicity = 1;
                    List<PnNestResult> partSetList = plateNesting.NestResults.ToList();
                    // NestResults are rebuilt from the positions after CopyPositions runs, so they
                    // match the redistributed positions. The copy consumes the quantities in partSetList.
                    plateNesting.Positions = CopyPositions(plateNesting.Positions, partSetList);
                    plateNesting.NestResults = SolrozoHelper.PositionsToNestResults(plateNesting.Positions);
                    // The first record carries the total used count for the format, while each
                    // record itself uses one bar.
                    plateNesting.StockPlate.TotalUsedQuantity = multiplicity;
                    plateNesting.StockPlate.UsedQuantity = 1;

                    for (int index = 1; index < multiplicity; index++)
                    {
                        // Later copies keep consuming the same partSetList, so once the quantities
                        // run out they get no part-set positions. A copy with no positions at all
                        // is not added.
                        List<PnPosition> positions = CopyPositions(plateNesting.Positions, partSetList);
                        if (positions != null && positions.Count > 0)
                        {
                            var copiedPlateNesting = new PlateNesting(plateNesting)
                            {
                                Positions = positions,
                                NestResults = SolrozoHelper.PositionsToNestResults(positions),
                                Index = index
                            };
                            retMatNestingList.Add(copiedPlateNesting);
                        }
                    }
                }
            }

            return retMatNestingList;
        }

        /// <summary>
        /// Reads one nesting through reflection on fixed property names. Each property read here
        /// must exist on the runtime type, otherwise GetProperty returns null and the GetValue call
        /// throws. Numeric values that fail to parse become 0 or false.
        /// </summary>
        private PlateNesting ReadPlateNesting(object nestingTube, MaterialData materialData, bool forceDetails)
        {
            object nestingInfo = nestingTube.GetType().GetProperty("NestingTubeInfo").GetValue(nestingTube);

            string name = nestingInfo.GetType().GetProperty("Name").GetValue(nestingInfo).ToString();
            string key = name;
            int.TryParse(nestingInfo.GetType().GetProperty("Multiplicity").GetValue(nestingInfo).ToString(), out int multiplicity);
            double.TryParse(nestingInfo.GetType().GetProperty("FrontWaste").GetValue(nestingInfo).ToString(), out double frontWaste);
            double.TryParse(nestingInfo.GetType().GetProperty("TotalWaste").GetValue(nestingInfo).ToString(), out double totalWaste);
            double.TryParse(nestingInfo.GetType().GetProperty("UtilLength").GetValue(nestingInfo).ToString(), out double utilLength);
            double.TryParse(nestingInfo.GetType().GetProperty("LengthUsed").GetValue(nestingInfo).ToString(), out double lengthUsed);
            int index = 0;

            var plateNesting = new PlateNesting
            {
                Key = key,
                Name = name,
                Multiplicity = multiplicity,
                FrontWaste = frontWaste,
                TotalWaste = totalWaste,
                UtilLength = utilLength,
                LengthUsed = lengthUsed,
                Index = index
            };

            object amperage = nestingTube.GetType().GetProperty("Amperage").GetValue(nestingTube);
            if (amperage != null)
            {
                plateNesting.Amperage = amperage.ToString();
            }

            // Status.Stage.StageName is mapped to the record's stage: SEQUENCED to Sequenced,
            // TO_CUT and CLOSED to Cut, anything else to Unknown.
            object nestingStatus = nestingInfo.GetType().GetProperty("Status").GetValue(nestingInfo);
            object nestingStage = nestingStatus.GetType().GetProperty("Stage").GetValue(nestingStatus);
            string stageName = nestingStage.GetType().GetProperty("StageName").GetValue(nestingStage).ToString();

            if (stageName == "SEQUENCED")
            {
                plateNesting.Stage = SolrozoConstants.PlateNesting.NestingStage.Sequenced;
            }
            else if (stageName == "TO_CUT" || stageName == "CLOSED")
            {
                plateNesting.Stage = SolrozoConstants.PlateNesting.NestingStage.Cut;
            }
            else
            {
                plateNesting.Stage = SolrozoConstants.PlateNesting.NestingStage.Unknown;
            }

            // Status.Revision.Number becomes the record's Version, and 0 if it does not parse.
            object revision = nestingStatus.GetType().GetProperty("Revision").GetValue(nestingStatus);
            int.TryParse(revision.GetType().GetProperty("Number").GetValue(revision).ToString(), out int version);
            plateNesting.Version = version;

            // Results, positions and stock plate are read only when stock plates were supplied or
            // forceDetails is set; otherwise those members keep their defaults.
            if (materialData.StockPlates != null || forceDetails)
            {
                plateNesting.NestResults = ReadNestResults(nestingInfo.GetType().GetProperty("NestedParts").GetValue(nestingInfo), key, materialData);
                plateNesting.Positions = ReadPositions(nestingInfo.GetType().GetProperty("Positions").GetValue(nestingInfo), materialData);
                plateNesting.StockPlate = ReadStockPlate(nestingInfo.GetType().GetProperty("Format").GetValue(nestingInfo), materialData.StockPlates);
                // ReadStockPlate never returns null, so FormatIdentifier is the format id read
                // from the nesting.
                plateNesting.FormatIdentifier = plateNesting.StockPlate.Id.ToString();
            }

            return plateNesting;
        }

        /// <summary>
        /// Maps each nested part to a PnNestResult. Anything that is not an IEnumerable of object
        /// yields an empty list.
        /// </summary>
        private List<PnNestResult> ReadNestResults(object nestedParts, string nestingKey, MaterialData materialData)
        {
            var nestResults = new List<PnNestResult>();

            if (nestedParts != null && nestedParts is IEnumerable<object>)
            {
                foreach (object nestedPart in (IEnumerable<object>)nestedParts)
                {
                    PnNestResult nestResult = ReadNestResult(nestedPart, nestingKey, materialData);
                    if (nestResult != null)
                    {
                        nestResults.Add(nestResult);
                    }
                }
            }

            return nestResults;
        }

        /// <summary>
        /// Builds one PnNestResult from Part.Key, PartQuantity and PartType. PartKey comes from the
        /// reference's DetailKey when that parses as int; otherwise it is the NestdetId of the
        /// NestPart whose Guid equals the part key, and an empty string when none matches.
        /// </summary>
        private PnNestResult ReadNestResult(object nestedPart, string nestingKey, MaterialData materialData)
        {
            object part = nestedPart.GetType().GetProperty("Part").GetValue(nestedPart);
            string key = part.GetType().GetProperty("Key").GetValue(part).ToString();
            object reference = part.GetType().GetProperty("Reference").GetValue(part);
            object referenceInfo = reference.GetType().GetProperty("ReferenceInfo").GetValue(reference);

            PropertyInfo detailKeyProperty = referenceInfo.GetType().GetProperty("DetailKey");
            string partKey;
            // When the DetailKey property is absent, the ?. chain yields null, TryParse fails and
            // the NestPart lookup below is used.
            if (int.TryParse(detailKeyProperty?.GetValue(referenceInfo).ToString(), out int detailKey))
            {
                partKey = detailKey.ToString();
            }
            else
            {
                partKey = materialData.NestParts?.FirstOrDefault(mdPart => mdPart.Guid == key)?.NestdetId.ToString() ?? string.Empty;
            }

            int.TryParse(nestedPart.GetType().GetProperty("PartQuantity").GetValue(nestedPart).ToString(), out int quantity);

            object partType = part.GetType().GetProperty("PartType").GetValue(part);
            int.TryParse(partType.GetType().GetProperty("TypeValue").GetValue(partType).ToString(), out int partTypeValue);
            // Any TypeValue other than 1, including 0 from a failed parse, marks the result as a
            // part set.
            bool isPartSet = partTypeValue != 1;

            return new PnNestResult
            {
                Key = key,
                NestingKey = nestingKey,
                PartKey = partKey,
                Qty = quantity,
                IsPartSet = isPartSet
            };
        }

        /// <summary>
        /// Only positions for which ReadPosition returns a value are kept.
        /// </summary>
        private List<PnPosition> ReadPositions(object positionList, MaterialData materialData)
        {
            var positions = new List<PnPosition>();

            if (positionList != null && positionList is IEnumerable<object>)
            {
                foreach (object position in (IEnumerable<object>)positionList)
                {
                    PnPosition pnPosition = ReadPosition(position, materialData);
                    if (pnPosition != null)
                    {
                        positions.Add(pnPosition);
                    }
                }
            }

            return positions;
        }

        /// <summary>
        /// When the nested part's runtime type has a PartSetInfo property, null is returned and
        /// ReadPositions drops that position; otherwise the tube part's instances are read.
        /// </summary>
        private PnPosition ReadPosition(object position, MaterialData materialData)
        {
            object nestedPart = position.GetType().GetProperty("NestedPart").GetValue(position);
            if (nestedPart.GetType().GetProperty("PartSetInfo") == null)
            {
                return ReadPartPosition(position, materialData);
            }

            return null;
        }

        /// <summary>
        /// Returns the position built from the first non-null instance that yields one, or null
        /// when the instances are missing, not enumerable or all fail.
        /// </summary>
        private PnPosition ReadPartPosition(object position, MaterialData materialData)
        {
            PnPosition pnPosition = null;

            object tubePart = position.GetType().GetProperty("TubePart").GetValue(position);
            object instances = tubePart.GetType().GetProperty("Instances").GetValue(tubePart);

            if (instances != null && instances is IEnumerable<object>)
            {
                foreach (object instance in (IEnumerable<object>)instances)
                {
                    if (instance != null)
                    {
                        pnPosition = CreatePosition(position, instance, materialData);
                        if (pnPosition != null)
                        {
                            break;
                        }
                    }
                }
            }

            return pnPosition;
        }

        /// <summary>
        /// Builds a position from one instance. PartKey is the NestdetId of the NestPart whose Guid
        /// equals the instance's reference tube id. Failing that, it is the NestPart whose
        /// NestdetId equals the instance's PlmInfo.Detail.NestdetId, and an empty string when
        /// neither matches.
        /// </summary>
        private PnPosition CreatePosition(object position, object instance, MaterialData materialData)
        {
            object instancePart = instance.GetType().GetProperty("InstancePart").GetValue(instance);
            object referenceTube = instance.GetType().GetProperty("ReferenceTube").GetValue(instance);
            string refTube = referenceTube.GetType().GetProperty("Id").GetValue(referenceTube).ToString();
            string key = instancePart.GetType().GetProperty("Id").GetValue(instancePart).ToString();

            string partKey = materialData.NestParts?.FirstOrDefault(nst => nst.Guid == refTube)?.NestdetId.ToString() ?? string.Empty;
            if (string.IsNullOrEmpty(partKey))
            {
                object plmInfo = instance.GetType().GetProperty("PlmInfo").GetValue(instance);
                object detail = plmInfo.GetType().GetProperty("Detail").GetValue(plmInfo);
                PropertyInfo nestdetIdProperty = detail.GetType().GetProperty("NestdetId");
                if (int.TryParse(nestdetIdProperty?.GetValue(detail).ToString(), out int plmNestdetId))
                {
                    partKey = materialData.NestParts?.FirstOrDefault(nst => nst.NestdetId == plmNestdetId)?.NestdetId.ToString() ?? string.Empty;
                }
            }

            // Failed parses leave posX and angle at 0 and the symmetry flags false.
            double.TryParse(position.GetType().GetProperty("PosX").GetValue(position).ToString(), out double posX);
            double.TryParse(position.GetType().GetProperty("Angle").GetValue(position).ToString(), out double angle);
            bool.TryParse(position.GetType().GetProperty("SymY").GetValue(position).ToString(), out bool symY);
            bool.TryParse(position.GetType().GetProperty("SymZ").GetValue(position).ToString(), out bool symZ);
            int.TryParse(instancePart.GetType().GetProperty("InstanceType").GetValue(instancePart).ToString(), out int instanceType);

            var pnPosition = new PnPosition
            {
                Key = key,
                PartKey = partKey,
                Angle = angle,
                PosX = ValvoNia.Base.Tools.Math.Round(posX, 0.01, false),
                SymZ = symZ,
                SymY = symY
            };

            // An instance type other than 1 makes the instance key the PartSetKey, which sends the
            // position down the part-set branch of CopyPositions.
            if (instanceType != 1)
            {
                pnPosition.PartSetKey = key;
            }

            // Angles of magnitude 180 or more are shifted by 180 and reduced modulo 360, with the
            // sign of the dividend kept: 270 becomes 90 and -270 becomes -90.
            if (System.Math.Abs(angle) >= 180d)
            {
                pnPosition.Angle = (pnPosition.Angle - 180d) % 360d;
            }

            return pnPosition;
        }

        /// <summary>
        /// Builds a StockPlate from the nesting's format: length, format id, used and total
        /// quantity, and the section's profile id when that property exists. When a supplied stock
        /// plate has the same Id, its material code and id, profile id, thickness and Commande
        /// replace the read values.
        /// </summary>
        private StockPlate ReadStockPlate(object format, List<StockPlate> stockPlates)
        {
            double.TryParse(format.GetType().GetProperty("Length").GetValue(format).ToString(), out double length);
            int.TryParse(format.GetType().GetProperty("FormatId").GetValue(format).ToString(), out int formatId);
            int.TryParse(format.GetType().GetProperty("UsedQuantity").GetValue(format).ToString(), out int usedQuantity);
            int.TryParse(format.GetType().GetProperty("Quantity").GetValue(format).ToString(), out int quantity);

            object section = format.GetType().GetProperty("Section").GetValue(format);
            object profile = section.GetType().GetProperty("Profile").GetValue(section);
            PropertyInfo profileIdProperty = profile.GetType().GetProperty("ProfileId");
            int.TryParse(profileIdProperty?.GetValue(profile).ToString(), out int profileId);

            var stockPlate = new StockPlate
            {
                Id = formatId,
                Length = length,
                UsedQuantity = usedQuantity,
                Quantity = quantity,
                ProfileId = profileId
            };

            StockPlate sourceStockPlate = stockPlates?.Where(plate => plate.Id == formatId).FirstOrDefault();
            if (sourceStockPlate != null)
            {
                stockPlate.MaterialCode = sourceStockPlate.MaterialCode;
                stockPlate.MaterialId = sourceStockPlate.MaterialId;
                stockPlate.ProfileId = sourceStockPlate.ProfileId;
                stockPlate.Thickness = sourceStockPlate.Thickness;
                stockPlate.Commande = sourceStockPlate.Commande;
            }

            return stockPlate;
        }

        /// <summary>
        /// Copies positions, splitting part-set positions across the part-set quantities. A normal
        /// position is copied as is. A part-set position's FlamesNb is taken from entries of
        /// partSetList with Qty above 0, in list order, and each portion becomes its own position
        /// carrying that entry's PartKey and the source PartKey as PartSetKey. With FlamesNb 5 and
        /// quantities [2, 4], the output is two positions with FlamesNb 2 and 3, and the quantities
        /// become [0, 1]. partSetList is modified, so repeated calls share what is left.
        /// </summary>
        protected List<PnPosition> CopyPositions(List<PnPosition> positionsSrc, List<PnNestResult> partSetList)
        {
            var positions = new List<PnPosition>();

            foreach (PnPosition position in positionsSrc)
            {
                string partSetKey = null;
                var partKey = position.PartKey;

                if (position.PartSetKey != null)
                {
                    partSetKey = partKey;

                    int remainingCount = position.FlamesNb;
                    // previousCount starts one above remainingCount so the loop runs at least once
                    // when FlamesNb is positive.
                    int previousCount = remainingCount + 1;

                    // The loop ends when everything is placed or a full pass places nothing. If
                    // the quantities run out, the leftover count is dropped and no further
                    // position is emitted for it.
                    while (remainingCount > 0 && previousCount > remainingCount)
                    {
                        previousCount = remainingCount;

                        foreach (PnNestResult partSet in partSetList)
                        {
                            int partSetQty = partSet.Qty;
                            if (partSetQty > 0)
                            {
                                // Takes the smaller of the entry's Qty and what is still needed.
                                int usedCount = partSetQty < remainingCount ? partSetQty : remainingCount;
                                partSet.Qty -= usedCount;

                                positions.Add(new PnPosition
                                {
                                    PartKey = partSet.PartKey.ToString(),
                                    PartSetKey = partSetKey,
                                    Angle = position.Angle,
                                    BoxDimX = position.BoxDimX,
                                    BoxDimY = position.BoxDimY,
                                    BoxX = position.BoxX,
                                    BoxY = position.BoxY,
                                    FlamesGap = position.FlamesGap,
                                    FlamesNb = usedCount,
                                    IsNormal = position.IsNormal,
                                    Key = position.Key,
                                    PivotX = position.PivotX,
                                    PivotY = position.PivotY,
                                    PosX = position.PosX,
                                    PosY = position.PosY,
                                    SymX = position.SymX,
                                    SymY = position.SymY,
                                    SymZ = position.SymZ
                                });

                                remainingCount -= usedCount;
                            }

                            if (remainingCount == 0)
                            {
                                break;
                            }
                        }
                    }

                    // The source part-set position itself is not copied, only its split portions.
                    continue;
                }

                positions.Add(new PnPosition
                {
                    PartKey = partKey,
                    PartSetKey = partSetKey,
                    Angle = position.Angle,
                    BoxDimX = position.BoxDimX,
                    BoxDimY = position.BoxDimY,
                    BoxX = position.BoxX,
                    BoxY = position.BoxY,
                    FlamesGap = position.FlamesGap,
                    FlamesNb = position.FlamesNb,
                    IsNormal = position.IsNormal,
                    Key = position.Key,
                    PivotX = position.PivotX,
                    PivotY = position.PivotY,
                    PosX = position.PosX,
                    PosY = position.PosY,
                    SymX = position.SymX,
                    SymY = position.SymY,
                    SymZ = position.SymZ
                });
            }

            return positions;
        }

        /// <summary>
        /// Adds one batch bar row per stock plate to the order. The row is matched on _NESTING
        /// equal to the stock plate Id as a string and on the quality id; it is created when absent
        /// and reused otherwise. Its bar entity is then updated and the row added to the order.
        /// Returns true if at least one row was accepted; plates whose quality cannot be found or
        /// created are reported and skipped.
        /// </summary>
        private bool GetQualities(IContext context, MaterialData materialData, INestingTubeBatchOrder nestingTubeBatchOrder)
        {
            var retGetQualities = false;

            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoTradConstants.TubeQualityGettingQualities) ?? "");

            var MatManager = new SolrozoCamMaterialManager(SolrozoCamContext);
            foreach (var stockPlate in materialData.StockPlates)
            {
                IEntity quality = MatManager.FindOrCreateQuality(stockPlate.MaterialCode);
                if (quality == null)
                {
                    RaiseSolrozoCAMError("Tube Quality : " + stockPlate.MaterialCode + " not found");
                    continue;
                }

                // Counts matching rows first, so the full list is loaded only when one already
                // exists.
                var existingOrderRowList = context.EntityManager.GetEntityListCount("_TUBE_NESTING_BATCH_ORDER_ROW",
                    LogicOperator.And, "_NESTING", ConditionOperator.Equal, stockPlate.Id.ToString(),
                    "_TUBE_QUALITY", ConditionOperator.Equal, quality.Id) > 0;

                IEntity nestingRowBatch = null;

                if (!existingOrderRowList)
                {
                    nestingRowBatch = context.EntityManager.CreateEntity("_TUBE_NESTING_BATCH_ORDER_ROW");
                    nestingRowBatch.SetFieldValue("_FORMAT_ID", stockPlate.Id.ToString());
                    nestingRowBatch.SetFieldValue("_NESTING", stockPlate.Id.ToString());
                    nestingRowBatch.SetFieldValue("_TUBE_NESTING_FORMAT_LENGTH", stockPlate.Length);
                    nestingRowBatch.SetFieldValue("_TUBE_QUALITY", quality.Id);
                    // The section comes from the batch order, which CreateNestingTubeBatchOrder
                    // has passed through InitReference before this call.
                    nestingRowBatch.SetFieldValue("_SECTION", nestingTubeBatchOrder.SectionEntity);

                    FixGetStockPlateInfoFromStockPlate(stockPlate, nestingRowBatch, encoder);

                    // The new row is marked Complete and saved before its bar entity is created,
                    // because the bar stores the row's Id.
                    nestingRowBatch.Complete = true;
                    nestingRowBatch.Save();
                }
                else
                {
                    var entityList = context.EntityManager.GetEntityList("_TUBE_NESTING_BATCH_ORDER_ROW",
                  LogicOperator.And,
                  "_NESTING",
                  ConditionOperator.Equal,
                  stockPlate.Id.ToString(),
                  "_TUBE_QUALITY",
                  ConditionOperator.Equal,
                  quality.Id);
                    entityList.Fill(false);

                    // Several matching rows are possible; only the first one loaded is used.
                    nestingRowBatch = entityList.FirstOrDefault();
                }

                if (nestingRowBatch != null)
                {
                    UpdateBatchBarEntity(context, stockPlate, nestingRowBatch);

                    if (nestingTubeBatchOrder.AddBatchBarTube(nestingRowBatch) != null)
                    {
                        RaiseSolrozoMessageEvent(String.Format("Bar {0} x {1} ({2}) added to the batch order", stockPlate.Quantity, stockPlate.Length, stockPlate.Width));
                        retGetQualities = true;
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent(String.Format("Bar {0} x {1} ({2}) could not be added to the batch order", stockPlate.Quantity, stockPlate.Length, stockPlate.Width));
                    }
                }
            }

            return retGetQualities;
        }

        /// <summary>
        /// Keeps a single bar entity per order row, reusing the first one found by _BATCH_ORDER_ROW
        /// or creating one. Quantity, used quantity and format id are overwritten from the stock
        /// plate on every call, and the bar is saved.
        /// </summary>
        private void UpdateBatchBarEntity(IContext context, StockPlate stockPlate, IEntity nestingRowBatch)
        {
            IEntity batchBarEntity = null;

            IEntityList batchBarEntityList = context.EntityManager.GetEntityList("_TUBE_NESTING_BATCH_BAR", "_BATCH_ORDER_ROW", ConditionOperator.Equal, nestingRowBatch.Id32);
            batchBarEntityList.Fill(false);
            if (batchBarEntityList.Count > 0)
            {
                batchBarEntity = batchBarEntityList.First();
            }

            if (batchBarEntity == null)
            {
                batchBarEntity = context.EntityManager.CreateEntity("_TUBE_NESTING_BATCH_BAR");
                batchBarEntity.SetFieldValue("_BATCH_ORDER_ROW", nestingRowBatch.Id);
            }

            batchBarEntity.SetFieldValue("_QUANTITY", stockPlate.Quantity);
            batchBarEntity.SetFieldValue("_USED_QUANTITY", stockPlate.UsedQuantity);
            batchBarEntity.SetFieldValue("_FORMAT_ID", stockPlate.Id.ToString());
            batchBarEntity.Save();
        }

        /// <summary>
        /// Writes the stock plate's ProfileId into the row's quality list field. A failure is
        /// logged and swallowed, so the row is still saved without it.
        /// </summary>
        private static void FixGetStockPlateInfoFromStockPlate(Jalvavel.Solrozo.Base.Model.StockPlate stockPlate, IEntity nestingRowBatch, Encoder encoder)
        {
            try
            {
                nestingRowBatch.SetFieldValue("_THICKNESS%QUALITY_LIST_ROW", stockPlate.ProfileId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, SolrozoTradConstants.TubeQualityIsNotFilled, "", false);
            }
        }

        /// <summary>
        /// Deletes every nesting whose name matches in the sequenced, to-cut and closed tables in
        /// one transaction. With deleteAllItems, the overload that returns a
        /// DeleteNestingTubeResult is used, and the to-produce reference tubes and bars it lists
        /// are deleted afterwards. A name that matches nothing returns true with no message;
        /// library errors return false.
        /// </summary>
        private bool DeleteNestingTubeFromName(string removedBar, bool deleteAllItems)
        {
            var succeed = true;

            INestingTubeEngine nestingTubeEngine = null;
            // The engine is created by the first table with matches and shared by the later calls,
            // so it accumulates nestings from all three tables.
            FindNestingTube(ref nestingTubeEngine, EntitySequencedNestingTable, removedBar);
            FindNestingTube(ref nestingTubeEngine, EntityToCutNestingTable, removedBar);
            FindNestingTube(ref nestingTubeEngine, EntityClosedNestingTable, removedBar);

            if (nestingTubeEngine?.NestingTubeList?.Count() > 0)
            {
                var machinableTubeList = new List<IEntity>();
                foreach (INestingTube nestingTube in nestingTubeEngine.NestingTubeList)
                {
                    machinableTubeList.Add(nestingTube.NestingTubeEntity);
                }
                if (machinableTubeList != null && machinableTubeList.Count > 0)
                {
                    IActcutNestingTubeManager actcutNestingTubeManager = ActcutNestingTubeManager.Create();
                    var context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
                    Transaction trans = (Transaction)context.CreateTransaction();
                    DeleteNestingTubeResult deleteResult = null;
                    IErrorMessageList msgErrors = null;
                    if (deleteAllItems)
                    {
                        actcutNestingTubeManager.DeleteNestingTube(trans, machinableTubeList, false, ref deleteResult, ref msgErrors);
                    }
                    else
                    {
                        actcutNestingTubeManager.DeleteNestingTube(trans, machinableTubeList, false, ref msgErrors);
                    }

                    // The transaction is saved before the follow-up deletions, which then reuse it
                    // or work directly on entities.
                    trans.Save();

                    if (deleteAllItems)
                    {
                        if (deleteResult != null)
                        {
                            if (deleteResult?.ToProduceReferenceTubeEntityList != null)
                            {
                                // The to-produce reference ids are passed on and looked up there
                                // as product unit entities, whose _BAR values lead to the bars to
                                // delete.
                                succeed &= DeleteNestingTubeProductUnitList(context, trans, deleteResult.ToProduceReferenceTubeEntityList.Select(prt => prt.Id32).ToList());
                            }
                            if (deleteResult.BarEntityList != null)
                            {
                                // Only bars without a parent are deleted, and each deletion
                                // cascades.
                                succeed &= DeleteNestingTubeBarList(context, deleteResult.BarEntityList.Select(bar => bar.Id32).ToList());
                            }
                        }
                    }

                    // Errors from the nesting deletion take precedence: they are raised and the
                    // method returns false, whatever the follow-up deletions returned.
                    if (msgErrors != null && msgErrors.Count > 0)
                    {
                        string strErrorMessage = PrettyPrintingErrorList(msgErrors).ToString();
                        RaiseSolrozoCAMError(strErrorMessage);
                        RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoTradConstants.NestingTubeDegradation) + " : " + Traduction.TradWord("Error") + " : " + removedBar);
                        succeed = false;
                        return succeed;
                    }

                    RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoTradConstants.NestingTubeDegradation) + " : " + removedBar);
                    return succeed;
                }

                RaiseSolrozoMessageEvent(removedBar + " : " + Traduction.TradWord(SolrozoTradConstants.NotFound));
            }

            return succeed;
        }

        /// <summary>
        /// Writes each job task's execution results as files in the working directory. For every
        /// TaskExecution whose ORIGIN is the job task, RESULT_FILE goes to
        /// "&lt;job&gt;_t_t&lt;task&gt;.RES", so job J12 with task 3 gives J12_t_t3.RES. When
        /// TUBE_MOVE starts with "Conveyor", the file is also copied to that path combined with the
        /// task number if the path's root directory exists. Copy failures are logged, not raised.
        /// </summary>
        private void ArchiveSolrozoCamJob(IContext context, string TubeWsDir, IList<IEntity> JobTaskList)
        {
            if (JobTaskList == null || JobTaskList.Count == 0)
            {
                return;
            }

            string tubeWsPath = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), TubeWsDir);

            foreach (IEntity jobTask in JobTaskList)
            {
                var jobNumber = jobTask.GetFieldValueAsString("_JOB_NUMBER");

                IEntityList taskEntities = context.EntityManager.GetEntityList("Wpm.Schema.Kernel.TaskExecution", "ORIGIN", ConditionOperator.Equal, jobTask.Id);
                taskEntities.Fill(false);
                foreach (IEntity taskEntity in taskEntities)
                {
                    var taskNumber = taskEntity.GetFieldValue("_JOB_NUMBER");
                    string taskEntityCount;
                    // A null task number becomes a null string, which string concatenation treats
                    // as empty, so the file name ends in "_t_t.RES".
                    if (taskNumber == null)
                    {
                        taskEntityCount = null;
                    }
                    else
                    {
                        taskEntityCount = taskNumber.ToString();
                    }

                    string archiveFileName = Path.Combine(tubeWsPath, jobNumber + "_t_t" + taskEntityCount + ".RES");
                    // The name is passed by ref, so the copy below uses whatever path the call
                    // leaves in archiveFileName.
                    taskEntity.GetFieldValueInFile("RESULT_FILE", ref archiveFileName);

                    string tubeMove = taskEntity.GetFieldValueAsString("TUBE_MOVE");

                    if (!String.IsNullOrEmpty(tubeMove))
                    {
                        if (tubeMove.StartsWith("Conveyor"))
                        {
                            try
                            {
                                string confAuto = Path.Combine(tubeMove, taskEntityCount);

                                // Only the root of the target path is checked; a missing root is
                                // reported both as an error and as a warning in the log.
                                if (Directory.Exists(Path.GetPathRoot(confAuto)))
                                {
                                    // The existing target file is overwritten.
                                    File.Copy(archiveFileName, confAuto, true);
                                }
                                else
                                {
                                    RaiseSolrozoCAMError(SolrozoTradConstants.ConveyorIsNotExists + " : " + confAuto);
                                    Log.WriteLog(LogEventType.Warning, SolrozoTradConstants.ConveyorIsNotExists + " : " + confAuto, "", "");
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex, SolrozoTradConstants.JobIsNotFound + " : " + archiveFileName, "", false);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Gathers matching nestings from the sequenced, to-cut and closed tables into one engine.
        /// Returns null when no table matches or the engine has no list.
        /// </summary>
        private List<INestingTube> FindNestingStages(string nestingName)
        {
            INestingTubeEngine nestingTubeEngine = null;

            this.FindNestingTube(ref nestingTubeEngine, EntitySequencedNestingTable, nestingName);
            this.FindNestingTube(ref nestingTubeEngine, EntityToCutNestingTable, nestingName);
            this.FindNestingTube(ref nestingTubeEngine, EntityClosedNestingTable, nestingName);

            if (nestingTubeEngine == null)
            {
                return null;
            }

            var nestingTubeList = nestingTubeEngine.NestingTubeList;
            if (nestingTubeList == null)
            {
                return null;
            }

            return nestingTubeList.ToList();
        }

        /// <summary>
        /// Adds the entities of one table whose name matches to the shared engine, creating and
        /// initialising it with the first match when it is still null. The returned list is the
        /// engine's cumulative list, not just this table's, and is empty when this table has no
        /// match. The stage name output of AddNestingTube is not used.
        /// </summary>
        private List<INestingTube> FindNestingTube(ref INestingTubeEngine nestingTubeEngine, string nestingTubName, string parentName)
        {
            string nestingStageName;
            List<INestingTube> nestingTubes = new List<INestingTube>();

            IEntityList nestingTubeEntityies = FindNestingTubes(nestingTubName, parentName);
            if (nestingTubeEntityies != null && nestingTubeEntityies.Count > 0)
            {
                if (nestingTubeEngine == null)
                {
                    nestingTubeEngine = NestingTubeEngine.Create();
                    nestingTubeEngine.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), nestingTubeEntityies.First());
                }

                foreach (IEntity nestingTubeEntity in nestingTubeEntityies)
                {
                    nestingTubeEngine.AddNestingTube(nestingTubeEntity, out nestingStageName);
                }

                nestingTubes = nestingTubeEngine.NestingTubeList.ToList();
            }

            return nestingTubes;
        }

        /// <summary>
        /// Writes one nesting's NC_INPUT_FILE_CONTENT to "&lt;NC_INPUT_FILE_NAME&gt;.ctn" in the
        /// working directory, creating the directory when needed. Errors while writing the file are
        /// logged and swallowed.
        /// </summary>
        private static void NestingTubeDrawingUpdate(IContext context, string dirName, INestingTube nestingTube)
        {
            if (nestingTube == null)
            {
                return;
            }

            string tubeWsPath = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), dirName);
            if (!Directory.Exists(tubeWsPath))
            {
                Directory.CreateDirectory(tubeWsPath);
            }
            else
            {
                var di = new DirectoryInfo(tubeWsPath);
                FileInfo[] files = di.GetFiles(nestingTube.NestingTubeEntity.GetFieldValueAsString("NC_INPUT_FILE_NAME") + ".ctn");
                for (var i = 0; i < files.Length; i++)
                {
                    files[i].Delete();
                }
            }
            try
            {
                var nestFileName = nestingTube.NestingTubeEntity.GetFieldValueAsString("NC_INPUT_FILE_NAME");
                string archiveFileName = Path.Combine(tubeWsPath, nestFileName + ".ctn");
                nestingTube.NestingTubeEntity.GetFieldValueInFile("NC_INPUT_FILE_CONTENT", ref archiveFileName);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "NestingTubeDrawingUpdate Exception", "", false);
            }
        }

        /// <summary>
        /// Loads the entities of the given table whose _NAME matches parentName with the Like
        /// operator; the pattern rules are those of the entity manager.
        /// </summary>
        private IEntityList FindNestingTubes(string nestingTubName, string parentName)
        {
            var context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);

            IEntityList nestingTubeList = context.EntityManager.GetEntityList(nestingTubName, FieldName, ConditionOperator.Like, parentName);

            nestingTubeList.Fill(false);

            return nestingTubeList;
        }

        /// <summary>
        /// A single custom field: _PART_COUNT, an int labelled Quantity, not editable and visible
        /// in the editor only.
        /// </summary>
        private List<ISolrozoCamCustomField> CreateCustomFieldsDefinition()
        {
            return new ISolrozoCamCustomField[]
            {
                new SolrozoCamCustomField("_PART_COUNT", "Quantity", FieldDescriptionType.Int, FieldDescriptionEditableType.None, FieldDescriptionVisibilityType.EditorOnly, null),

            }.ToList();
        }

        /// <summary>
        /// Updates and saves each entity in the list. The single-entity overload below does not
        /// save, so GetMachinableTubeEntityList saves after calling it.
        /// </summary>
        private static void NestingTubeDrawingUpdate(NestPart nestPart, List<IEntity> machinableTubeList, Encoder encoder)
        {
            if (machinableTubeList != null && machinableTubeList.Count > 0)
            {
                foreach (IEntity machinableTub3D in machinableTubeList)
                {
                    NestingTubeDrawingUpdate(nestPart, machinableTub3D, encoder);
                    machinableTub3D.Save();
                }
            }
        }

        /// <summary>
        /// Sets _PART_NAME to the part name converted with ToASCII and the given encoder, and
        /// _DETAIL_KEY to NestdetId unless it is 0. Any exception is logged, so a failure on the
        /// second field leaves the first one set.
        /// </summary>
        private static void NestingTubeDrawingUpdate(NestPart nestPart, IEntity machinableTub3D, Encoder encoder)
        {
            try
            {
                machinableTub3D.SetFieldValue("_PART_NAME", nestPart.PartName.ToASCII(encoder));

                if (nestPart.NestdetId != 0)
                {
                    machinableTub3D.SetFieldValue("_DETAIL_KEY", nestPart.NestdetId);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "SetPartFields", "", false);
            }
        }

        /// <summary>
        /// Deletes the bars behind the given product units: each id is loaded as _PRODUCT_UNIT and
        /// its _BAR value collected, then each bar found is deleted through the reference tube
        /// manager. Saves happen per bar; a failed save is logged, its pending changes cleared and
        /// false returned at the end. Any other exception stops the remaining deletions and returns
        /// false.
        /// </summary>
        private bool DeleteNestingTubeProductUnitList(IContext context, ITransaction trans, List<int> productUnitList)
        {
            var succeed = true;
            try
            {
                var finalBarList = new List<int>();
                foreach (int productUnitEntityId in productUnitList)
                {
                    IEntity productUnitEntity = context.EntityManager.GetEntity(productUnitEntityId, "_PRODUCT_UNIT");
                    if (productUnitEntity != null)
                    {
                        finalBarList.Add(productUnitEntity.GetFieldValueAsInt("_BAR"));
                    }
                }

                foreach (var barEntityId in finalBarList)
                {
                    var barEntity = context.EntityManager.GetEntity(barEntityId, "_BAR");
                    if (barEntity != null)
                    {
                        actcutReferenceTubeManager.DeleteReferenceTube(trans, barEntity);
                        try
                        {
                            trans.Save();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex, String.Format(SolrozoTradConstants.ClearDeletedEntities, barEntity.Id32), "", false);
                            trans.ResetDeletedEntity();
                            trans.ResetModifiedEntity();
                            succeed = false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, SolrozoTradConstants.ProdUnitListDeletionError, "", false);
                succeed = false;
            }

            return succeed;
        }

        /// <summary>
        /// Deletes, with cascade, each listed bar whose _PARENT is 0; bars with a parent and ids
        /// that do not load are skipped. The first exception stops the loop, is logged and makes
        /// the result false.
        /// </summary>
        private bool DeleteNestingTubeBarList(IContext context, List<int> productableTubeEntityList)
        {
            bool succeed = true;

            try
            {
                foreach (int removedBar in productableTubeEntityList)
                {
                    IEntity barEntity = context.EntityManager.GetEntity(removedBar, "_BAR");
                    if (barEntity != null)
                    {
                        if (barEntity.GetFieldValueAsInt("_PARENT") == 0)
                        {
                            barEntity.DeleteCascaded();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, SolrozoTradConstants.ProductableTubeDeletComment, "", false);
                succeed = false;
            }

            return succeed;
        }

        /// <summary>
        /// Groups the errors by message and writes one NbTimes line per distinct message with its
        /// count, after a leading newline. Three "A" errors and one "B" error give two lines, with
        /// counts 3 and 1.
        /// </summary>
        private static StringBuilder PrettyPrintingErrorList(IErrorMessageList errMsgList)
        {
            var errMsgCounted = from item in errMsgList
                                group item by item.Message into errOccurence
                                select errOccurence;

            var errCountDict = errMsgCounted.ToDictionary(t => t.Key, t => t.Count());

            var extraInfo = new StringBuilder(Environment.NewLine);

            foreach (var kvp in errCountDict)
            {
                extraInfo.AppendLine(String.Format(SolrozoTradConstants.NbTimes, kvp.Value, kvp.Key));
            }

            return extraInfo;
        }

        #endregion
    }
}
