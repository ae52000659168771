/*
 * Manages tube shapes for the CAM context: it imports CAD part files as reference tubes, turns
 * stored reference tubes into machinable tubes tied to a cut condition and a 3D cut cell, and
 * wraps nesting stage records. ImportStepFileList finds the machine, the workshop cell and the
 * material quality, creates references file by file, and returns a new MaterialData holding part
 * id and entity id pairs. CreateMachinableTubeList reads those ids back from NestPart.Guid, so it
 * takes that output as its input. Both report progress and problems through
 * RaiseSolrozoMessageEvent and RaiseSolrozoCAMError instead of exceptions, and return null or
 * false when setup fails. Both use the same lazily created reference tube manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.SolidIdentifierManager;
using Actcut.TubeModelManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Cad;
using System.IO;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    /// <summary>
    /// SolrozoCamTubeManager corresponds to the Library to manage tube for Solrozo CAM.
    /// </summary>
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        #region Constant

        /// <summary>
        /// Entity type name of reference tubes; CreateMachinableTubeList looks up the same name
        /// written as a literal.
        /// </summary>
        private const string EntityToProduceRefTable = "_REFERENCE_TUBE";
        private const string EntityToProduceRefPointsList = "_TO_PRODUCE_REF_TUBE";
        /// <summary>
        /// Internal so other classes in the assembly can query nesting entities by the same type
        /// names.
        /// </summary>
        internal const string EntitySequencedNestingTable = "_SEQUENCED_NESTING_TUBE";
        internal const string EntityToCutNestingTable = "_TO_CUT_NESTING_TUBE";
        private const string EntityClosedNestingTable = "_CLOSED_NESTING_TUBE";
        private const string RelReferenceTable = "_REFERENCE";
        private const string RelToProduceRefPointsList = "_NAME";

        #endregion

        #region Properties

        /// <summary>
        /// SolrozoCAM Context
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get; set; }

        /// <summary>
        /// Backing field, null until the ActcutReferenceTubeManager property is first read.
        /// </summary>
        private IActcutReferenceTubeManager iActcutReferenceTubeManager;

        private IActcutReferenceTubeManager ActcutReferenceTubeManager
        {
            get
            {
                // The manager is created on first access only and then reused for every later call
                // on this instance.
                iActcutReferenceTubeManager = iActcutReferenceTubeManager ?? Actcut.TubeModelManager.ActcutReferenceTubeManager.Create();
                return iActcutReferenceTubeManager;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Class Constructor.
        /// </summary>
        public SolrozoCamTubeManager()
            : base()
        {

        }

        /// <summary>
        /// Class constructor with context.
        /// </summary>
        /// <param name="solrozoCamContext">Solrozo Cam Context</param>
        public SolrozoCamTubeManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            // The import methods dereference SolrozoCamContext.Context, so the context must be set
            // before they are called; the parameterless constructor leaves it null.
            this.SolrozoCamContext = solrozoCamContext;
        }

        #endregion

        /// <summary>
        /// Get stages events for a given nesting (ordered by date of stage)
        /// </summary>
        /// <param name="nestingName">
        /// Nesting name
        /// </param>
        /// <returns>
        /// Nesting tubes
        /// </returns>
        public List<InterfaceSolrozoCam.INestingTube> GetNestingStages(string nestingName)
        {
            // Returns null rather than an empty list when the nesting has no stage entities.
            var nestingTubes = this.CreateNestingTubeListFromEntitys(nestingName);
            if (nestingTubes != null && nestingTubes.Any())
            {
                return nestingTubes.Select(n => new NestingTube(n)).Cast<InterfaceSolrozoCam.INestingTube>().ToList();
            }

            return null;
        }

        /// <summary>
        /// Create shapes from parts file paths
        /// </summary>
        /// <param name="materialData">Information about the material of the nest</param>
        /// <returns>Material data holding the created references</returns>
        public MaterialData ImportStepFileList(MaterialData materialData)
        {
            // Each NestPart here must carry a DprFilePath; PartId and PartName are used only for
            // the result and the messages.
            var partFilePaths = materialData.NestParts;
            if (partFilePaths == null || partFilePaths.Count == 0)
            {
                this.RaiseSolrozoCAMError("No part file path found");
                return null;
            }

            this.RaiseSolrozoMessageEvent(Traduction.TradWord("Generation") + " " + Traduction.TradWord("Reference"));

            IContext context;
            ISolidIdentifierEngine solidIdentifierEngine;
            SolrozoCamCuttingMachine cuttingMachine;

            // Init context
            context = this.SolrozoCamContext.Context.ToContext();
            // One engine is created per call and passed by ref to every CreateTubesFromCADFile
            // call, so whatever instance the callee leaves is used for the next file;
            // AllowGenerateNewSection is set before any file is read.
            solidIdentifierEngine = ActcutTubeImportManager.Create().NewSolidIdentifierEngine(context);
            solidIdentifierEngine.AllowGenerateNewSection = true;

            ICut3DMachine cutConditionSet;
            // The machine is looked up by workspace name; if it fails, the whole import stops
            // before any file is touched.
            if (!this.FindSelectedMachine(materialData.WsName, out cuttingMachine, out cutConditionSet))
            {
                this.RaiseSolrozoCAMError("No Cut Condition Set found in the context of the " + materialData.WsName + " workspace of the working directory");
                return null;
            }

            IEntity cut3DCellEntity;
            // The workshop 3D cell entity found here supplies the cell id passed for every tube
            // created below.
            if (!this.FindNestingWorkshopMachine(context, cuttingMachine, out cut3DCellEntity))
            {
                this.RaiseSolrozoCAMError("No Cut Condition Set found in the context of the " + ((SolrozoCamBaseModel)cuttingMachine).DefaultValue + " workspace of the working directory");
                return null;
            }

            long cut3DCellEntityId = cut3DCellEntity.Id;

            // Retrieve material Entity
            var solrozoCamMaterialManage = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            IEntity materialEntity = null;
            // The material must exist for this grade and thickness; only then is the quality
            // entity found or created from the material code, and its id is the one passed for
            // each tube.
            if (solrozoCamMaterialManage.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true) != null)
            {
                materialEntity = solrozoCamMaterialManage.FindOrCreateQuality(materialData.MaterialCode);
            }

            if (materialEntity == null)
            {
                this.RaiseSolrozoCAMError("No Cut Condition Set found in the context of the " + ((SolrozoCamBaseModel)cuttingMachine).DefaultValue + " workspace of the " + materialData.MaterialCode + " material");
                return null;
            }

            long materialEntityId = materialEntity.Id;

            // Only files that yield geometry are added, so the returned NestParts can be shorter
            // than the input or even empty.
            var result = new MaterialData(new ValvoNia.Base.Tools.UnitConverter())
            {
                NestParts = new List<NestPart>()
            };

            // One-based position used in progress messages; for example, the third of five files
            // is reported as "The file 3 on 5".
            var nbPartTreat = 1;
            // Passed by ref to each creation call and checked after every file; it is not reset
            // here between files.
            IErrorMessageList errors = null;

            foreach (var partFilePath in partFilePaths)
            {
                string filePathString = partFilePath.DprFilePath;
                // A missing file is reported and skipped, and the counter is not advanced, so the
                // next file is reported with the skipped file's number.
                if (!File.Exists(filePathString))
                {
                    this.RaiseSolrozoCAMError("Part File path not found " + filePathString);
                    continue;
                }

                var outputGeometries = this.ActcutReferenceTubeManager.CreateTubesFromCADFile(context, filePathString, materialEntityId,
                                                                                            cut3DCellEntityId, ref solidIdentifierEngine, ref errors);

                if (outputGeometries != null && outputGeometries.Count() > 0)
                {
                    // Only the first created geometry is kept, and its numeric entity id is stored
                    // as a string in Guid; CreateMachinableTubeList parses it back with
                    // long.TryParse.
                    result.NestParts.Add(new NestPart { PartId = partFilePath.PartId, Guid = outputGeometries.First().Id.ToString() });
                    this.RaiseSolrozoMessageEvent(string.Format("The file {0} on {1} was created", nbPartTreat, materialData.NestParts.Count, outputGeometries.First().DefaultValue));
                }
                else
                {
                    this.RaiseSolrozoMessageEvent(string.Format("The file {0} on {1} ({2})  was not created because {3}", nbPartTreat,
                                                    materialData.NestParts.Count, partFilePath.PartName, Traduction.TradWord("No geometry has been created.")));
                }

                if (errors != null && errors.Count > 0)
                {
                    // The message starts with the part name, followed by every error message
                    // joined with new lines.
                    var error = partFilePath.PartName + "The following errors occurred:" +
                                string.Join(Environment.NewLine, errors.Select(item => item.Message));

                    this.RaiseSolrozoCAMError(error);
                }

                nbPartTreat++; // add 1 an the part number
            }

            this.RaiseSolrozoMessageEvent(Traduction.TradWord("Generation OK") + " " + Traduction.TradWord("Reference"));
            // The result is returned even when no file produced a reference.
            return result;
        }

        /// <summary>
        /// Returns false when setup fails before the transaction; once the transaction is saved it
        /// returns true, however many tubes were created.
        /// </summary>
        public bool CreateMachinableTubeList(MaterialData materialData)
        {
            bool result = false;

            var partFilePaths = materialData.NestParts;
            if (partFilePaths == null || partFilePaths.Count == 0)
            {
                this.RaiseSolrozoCAMError("No part file path found");
                return result;
            }

            this.RaiseSolrozoMessageEvent(Traduction.TradWord("Generation") + " " + Traduction.TradWord("Tube"));

            IContext context = this.SolrozoCamContext.Context.ToContext();

            SolrozoCamCuttingMachine cuttingMachine;
            ICut3DMachine cutConditionSet;
            if (!this.FindSelectedMachine(materialData.WsName, out cuttingMachine, out cutConditionSet))
            {
                this.RaiseSolrozoCAMError("No Cut Condition Set found in the context of the " + materialData.WsName + " workspace");
                return result;
            }

            IEntity cutConditionEntity = null;
            // An Amperage of -1 skips the specific lookup; a skipped or unsuccessful lookup falls
            // back to the default condition below.
            if (materialData.Amperage != -1)
            {
                cutConditionEntity = FindCutCondition(cutConditionSet, materialData);
            }
            
            if (cutConditionEntity == null)
            {
                if (!this.GetDefaultLuminocouleur(cutConditionSet, materialData, out cutConditionEntity))
                {
                    this.RaiseSolrozoCAMError("No Cut Condition Set found in the context of the " + materialData.MaterialCode + " material of the " + materialData.WsName + " workspace");
                    return result;
                }
            }

            // This is the id of the chosen cut condition entity, not of the cut condition set.
            long cutConditionSetId = cutConditionEntity.Id;

            IEntity cut3DCellEntity;
            if (!this.FindNestingWorkshopMachine(context, cuttingMachine, out cut3DCellEntity))
            {
                this.RaiseSolrozoCAMError("No Cut Condition Set found in the context of the " + ((SolrozoCamBaseModel)cuttingMachine).DefaultValue + " workspace");
                return result;
            }

            // Save data
            var transaction = (Transaction)context.CreateTransaction();
            var nbPartTreat = 1;

            // The same settings object is shared by every tube, and its name comes from the cell
            // entity's default value.
            var newDataMachinables = new NewMachinableTubeData
            {
                Cut3dCellId = cut3DCellEntity.Id,
                CutConditionId = cutConditionSetId,
                IsReversedConfiguration = false,
                Name = cut3DCellEntity.DefaultValue
            };

            var result2 = new List<IEntity>();

            foreach (var partFilePath in partFilePaths)
            {
                long referenceId;
                // A Guid that does not parse as a long is skipped without a message and without
                // advancing the counter.
                if (long.TryParse(partFilePath.Guid, out referenceId))
                {
                    // The id is only looked up among reference tube entities; if none is found,
                    // the error is reported and the counter still advances.
                    var referenceEntity = context.EntityManager.GetEntity(referenceId, "_REFERENCE_TUBE");
                    if (referenceEntity == null)
                    {
                        this.RaiseSolrozoCAMError(string.Format("Impossible to retrieve the shape {0} in the current working directory {1}", referenceId, materialData.WsName));
                        nbPartTreat++; // add 1 an the part number
                        continue;
                    }

                    var shape = this.ActcutReferenceTubeManager.CreateMachinableTube(transaction, referenceEntity, newDataMachinables);
                    if (shape != null)
                    {
                        this.RaiseSolrozoMessageEvent(string.Format("The file {0} on {1} was created", nbPartTreat, materialData.NestParts.Count, shape.DefaultValue));
                        result2.Add(shape);
                    }
                    else
                    {
                        this.RaiseSolrozoMessageEvent(string.Format("The file {0} on {1} was created", nbPartTreat, materialData.NestParts.Count,
                            Traduction.TradWord("No geometry has been created.")));
                    }

                    nbPartTreat++; // add 1 an the part number
                }
            }

            // The save happens even when no tube was created, and result becomes true from this
            // point on.
            transaction.Save();
            result = true;
            this.RaiseSolrozoMessageEvent("- " + Traduction.TradWord("Generation") + " " + Traduction.TradWord("Machinable"));

            // Auto tooling runs after the save and only on the tubes created in this call; its
            // outcome changes the message but not the return value.
            if (this.TubeAutoTooling(context, result2))
            {
                this.RaiseSolrozoMessageEvent("- " + Traduction.TradWord("Machinable") + " " + Traduction.TradWord("Reference"));
            }
            else
            {
                this.RaiseSolrozoMessageEvent("- " + Traduction.TradWord("Machinable") + " " + Traduction.TradWord("No geometry has been created."));
            }

            this.RaiseSolrozoMessageEvent(Traduction.TradWord("Cut") + " " + Traduction.TradWord("Tube"));

            return result;
        }
    }
}
