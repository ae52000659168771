/*
 * Exports parts for one cutting machine into the CAM model. It takes them from Cam3D data or 3D
 * files, turns them into references and machinable parts, writes their previews, pushes nest parts
 * to production and removes their machined-part records. The export entry points first resolve the
 * cut machine, the material and the default cutting condition, and return false as soon as one is
 * missing. They then find or create the reference and its machinable part through an
 * ActcutReferenceManager, and hand geometry drawing to a lazily built drafter. The context and the
 * cutting machine come from the constructors or the properties and must both be set before the
 * lookups, because nearly every query reads lSolrozoCamContext.Context and cuttingMachine.Id.
 * Entity changes are written either by saving entities directly or through transactions created
 * from the context.
 */
using ExportPartAction = Jalvavel.Solrozo.Base.SolrozoCamConstants.Drafter.ExportPartAction;
namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Actcut.ActcutModelManager;
    using Actcut.NestingManager;
    using Actcut.ResourceManager;
    using Actcut.ResourceModel;

    using global::Solrozo.BaseUI.ErrorMessage;

    using Jalvavel.Solrozo.Base;
    using Jalvavel.Solrozo.Base.Enums;
    using Jalvavel.Solrozo.Base.Interfaces;
    using Jalvavel.Solrozo.Base.Model;
    using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using Jalvavel.SolrozoCam.Wrapper.Model;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Base.Enums;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using Wpm.Implement.Manager;
    using Wpm.Schema.Kernel;
    using Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter;
    using Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam;

    using IEntity = Wpm.Implement.Manager.IEntity;
    using Math = System.Math;
    using IWrapperEntity = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity;
    using WrapperEntity = Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam.Entity;

    public partial class SolrozoCamPartManager : SolrozoCamBase, ISolrozoCamPartManager
    {
        /// <summary>
        /// Copied into Drafter.CustomizedMethod at the start of PartExportFromCam3D, so a change
        /// only reaches the drafter on the next export call; it starts as false.
        /// </summary>
        private bool customizedMethod = false;

        /// <summary>
        /// Every entity query in this class goes through Context.ToContext() on this value.
        /// PartList returns null while it is unset, and most other members read it without a check.
        /// </summary>
        private ISolrozoCamContext lSolrozoCamContext;

        /// <summary>
        /// Its Id filters every per-machine lookup and is baked into the drafter when the drafter
        /// is first created.
        /// </summary>
        private SolrozoCamCuttingMachine cuttingMachine;

        #region Constants

        private const string referenceId = "_REFERENCE";

        private const string nameId = "_NAME";

        /// <summary>
        /// Field on a reference that points at its default cut machine; CreateSolrozoCamPart and
        /// GetMachinablePartForMachine set it to the machine entity before saving the reference.
        /// </summary>
        private const string defaultMachineTypeId = "_DEFAULT_CUT_MACHINE_TYPE";

        private const string materialId = "_MATERIAL";

        /// <summary>
        /// Entity type of machinable parts, used by PartList, CreateSolrozoCamPartReference and the
        /// default-geometry callback, and as the first target of CheckCustomFields.
        /// </summary>
        private const string machinablePartId = "_MACHINABLE_PART";

        /// <summary>
        /// Field holding a machinable part's cut machine; exports compare it with the current
        /// machine id to decide whether a part belongs to this machine.
        /// </summary>
        private const string cutMachineTypeId = "_CUT_MACHINE_TYPE";

        /// <summary>
        /// File-valued field read from the result part in the version-dependent step of
        /// PartExportFromCam3D.
        /// </summary>
        private const string toProduceReferenceId = "_TO_PRODUCE_REFERENCE";

        private const string preparationId = "_PREPARATION";

        /// <summary>
        /// Serves both as an entity type, queried for deletion in DeleteMachinablePart, and as the
        /// file field that receives the to-produce reference content.
        /// </summary>
        private const string nestedReferenceId = "_NESTED_REFERENCE";

        private const string sheetId = "_SHEET";

        #endregion

        #region properties

        /// <summary>
        /// Plain accessor over lSolrozoCamContext; replacing it does not rebuild a drafter that was
        /// already created.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get { return this.lSolrozoCamContext; } set { this.lSolrozoCamContext = value; } }

        /// <summary>
        /// Setting a new machine after Drafter has been read leaves the cached drafter bound to the
        /// old machine id, while later queries use the new one.
        /// </summary>
        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get { return this.cuttingMachine; } set { this.cuttingMachine = value; } }

        private SolrozoCamUtil lSolrozoCamUtil;

        /// <summary>
        /// Created on first use and then reused; it supplies the binary path for the drafter and
        /// the version checked in PartExportFromCam3D.
        /// </summary>
        private SolrozoCamUtil SolrozoCamUtil
        {
            get
            {
                if (this.lSolrozoCamUtil == null)
                {
                    this.lSolrozoCamUtil = new SolrozoCamUtil();
                }

                return this.lSolrozoCamUtil;
            }
        }

        private ISolrozoCamDrafter lDrafter;

        /// <summary>
        /// Built on first read from the util's binary path, the model's Id32 and the machine id,
        /// then cached for the life of this manager. Context and cuttingMachine must be set by
        /// then. Convert.ToInt32 throws OverflowException for a machine id outside the int range.
        /// </summary>
        public ISolrozoCamDrafter Drafter
        {
            get
            {
                if (this.lDrafter == null)
                {
                    this.lDrafter = new SolrozoCamDrafter(this.SolrozoCamUtil.SolrozoCamBinPath, this.SolrozoCamContext.Context.ToContext().Model.Id32, Convert.ToInt32((this.cuttingMachine.Id)));
                }

                return this.lDrafter;
            }
        }

        private List<SolrozoCamPart> partList;

        /// <summary>
        /// Re-queries on every read: machinable parts whose cut machine type equals the current
        /// machine are loaded and mapped to SolrozoCamPart pairs of id and default value. The
        /// partList field is overwritten each time, and the result is null when no context is set.
        /// </summary>
        public List<SolrozoCamPart> PartList
        {
            get
            {
                if (this.lSolrozoCamContext != null)
                {
                    var pceList = this.lSolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(machinablePartId, $"{cutMachineTypeId}", ConditionOperator.Equal, this.cuttingMachine.Id);
                    // Fill loads the matching entities before the Select enumerates them.
                    pceList.Fill();
                    this.partList = pceList.Select(item => new SolrozoCamPart(item.Id, item.DefaultValue)).ToList();
                    return this.partList;
                }
                else return null;
            }
        }

        /// <summary>
        /// Read by PartExportFromCam3D, which pushes it to the drafter before any drawing.
        /// </summary>
        public bool CustomizedMethod
        {
            get => customizedMethod;

            set => customizedMethod = value;
        }

        #endregion

        #region constructors

        public SolrozoCamPartManager()
            : base()
        {
        }

        /// <summary>
        /// Chains through the context constructor first, so both fields are set once construction
        /// finishes.
        /// </summary>
        public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
            : this(solrozoCamContext)
        {
            this.cuttingMachine = solrozoCamCuttingMachine;
        }

        public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            this.lSolrozoCamContext = solrozoCamContext;
        }

        #endregion

        /// <summary>
        /// Finds or creates the machinable part for partGuid on this machine, draws it from the
        /// first part of partCam3D when needed, and writes its preview. The outcome depends on
        /// partAction and on whether a part already exists: existing parts are redrawn, reused,
        /// reassigned to the new material or recreated. The method returns true only when the
        /// chosen path succeeds. partTools stays null on every path that neither draws nor redraws.
        /// </summary>
        public bool PartExportFromCam3D(
            ISolrozoCamCuttingMachineManager cuttingMachineManager,
            Cam3D partCam3D,
            ExportPartAction partAction,
            string partGuid,
            string previewFile,
            SolrozoCamDrafterToolingGrants toolingGrants,
            string materialCodeName, List<StartingPoint> bradavanStartingPoints,
            out List<RemoteTool> partTools)
        {
            Log.WriteLog(LogEventType.Info, "PartExportFromCam3D" + $"({partGuid}) Enter into method");
            #region check input

            var result = false;
            // Assigned first so that each early return still leaves the out parameter defined as
            // null.
            partTools = null;

            // A material manager and a reference manager are created per call, so no state carries
            // over between exports.
            var manager = new SolrozoCamMaterialManager(this.lSolrozoCamContext);
            var actcutRM = ActcutReferenceManager.Create();

            // get cut machine
            var cms = cuttingMachineManager.GetCutMachine(this.cuttingMachine.Id).ToCutMachine();

            // Without the machine's data there is no condition or machine entity to draw with, so
            // the export stops and returns false.
            if (cms == null)
            {
                return result;
            }

            // Only the first part of the project structure is exported; any further parts in
            // partCam3D are ignored.
            var lPart = partCam3D.ProjectStructure.Parts.GetFirst();

            if (lPart == null)
            {
                return result;
            }

            // The profile's thickness, together with materialCodeName, selects the material below.
            var lProfile = lPart.GetProfile();

            if (lProfile == null)
            {
                return result;
            }

            #endregion

            // load material
            var material = manager.FindMaterialFromGradeAndThickness(materialCodeName, lProfile.GetThickness()).ToEntity();

            // A grade and thickness pair unknown to the material manager stops the export with
            // false.
            if (material == null)
            {
                return result;
            }

            // The default cutting condition for this machine and material is needed both to create
            // a machinable part and to redraw one.
            var condition = cms.CutMachineInfo.GetDefaultCondition(material);

            if (condition == null)
            {
                return result;
            }

            // -1 marks that no machinable part id has been obtained yet; it is still -1 at the
            // preview step if no branch sets it.
            var machinablePartEntityId = -1L;
            // Must run before DrawPart, so the drafter uses the flag of this manager for this
            // export.
            this.Drafter.CustomizedMethod = this.CustomizedMethod;
            // Built once and handed to DrawPart on the create path; RedrawSolrozoCamPart builds
            // its own.
            var setAsDefaultPartGeometry = SetAsDefaultPartGeometry(actcutRM);

            // find machinable part
            var machinablePartCreated = CreateSolrozoCamPartReference(partGuid, material.Id);

            // Redraw runs when the action is neither Create nor Update, or when it is Update and a
            // part was found above. For example, Update with a found part redraws, Update with
            // none falls into the else branch, and Create goes to the else branch whether or not a
            // part exists.
            if (partAction != ExportPartAction.Create
                && (partAction != ExportPartAction.Update || machinablePartCreated != null))
            {
                Log.WriteLog(LogEventType.Info, $"PartExportFromCam3D({partGuid}) Action != ExportPartAction.Create");
                // RedrawSolrozoCamPart sets machinablePartEntityId and partTools itself, so no
                // further work on this path comes before the preview.
                result = this.RedrawSolrozoCamPart(
                    partGuid,
                    partCam3D,
                    toolingGrants,
                    bradavanStartingPoints,
                    actcutRM,
                    machinablePartCreated,
                    out machinablePartEntityId,
                    out partTools,
                    cms.MachineEntity,
                    condition);
            }
            else
            {
                // Reached only for Update with no part found in the first lookup; Create skips
                // this block.
                if (partAction == ExportPartAction.Update && machinablePartCreated == null)
                {
                    Log.WriteLog(LogEventType.Info, $"PartExportFromCam3D({partGuid}) Action = ExportPartAction.Update");

                    // Passing -1L turns off the workstation filter in CreateSolrozoCamPartReference,
                    // so the first part with this name on any machine is returned, or null when
                    // there is none.
                    machinablePartCreated = CreateSolrozoCamPartReference(partGuid, -1L);

                    // A part found on any machine is moved to the requested material:
                    // ChangeReferenceMaterial runs in one transaction with preparation enabled.
                    // Each machinable part it returns is saved before the transaction itself is
                    // saved.
                    if (machinablePartCreated != null)
                    {
                        var changeReferenceMaterialData = new
                            ChangeReferenceMaterialData();
                        changeReferenceMaterialData.DoPreparation = true;
                        changeReferenceMaterialData.MaterialId = material.Id;

                        // The cast to Transaction lets Save be called on the concrete type after
                        // the material change.
                        var transaction = (Transaction)(this.SolrozoCamContext.Context.ToContext().CreateTransaction());

                        IList<IEntity> machinablePartList = null;
                        IErrorMessageList errorMessages = null;
                        // machinablePartList and errorMessages start as null and are filled by
                        // reference; errorMessages is not inspected afterwards.
                        actcutRM.ChangeReferenceMaterial(transaction,
                                                         machinablePartCreated,
                                                         changeReferenceMaterialData,
                                                         ref machinablePartList,
                                                         ref errorMessages);

                        // A null list means no machinable parts came back, and only the
                        // transaction is saved.
                        if (machinablePartList != null)
                        {
                            foreach (var machinablePart in machinablePartList)
                            {
                                actcutRM.SaveMachinablePart(
                                    this.SolrozoCamContext.Context.ToContext(),
                                    machinablePart,
                                    true);
                            }
                        }

                        transaction.Save();
                    }
                }

                // A found part is treated as corrupted when its size is near zero, when it belongs
                // to another machine, or when its machinable part on this machine is missing or
                // near zero in size. A corrupted part is redrawn; otherwise it is reused without
                // drawing.
                if (machinablePartCreated != null)
                {
                    Log.WriteLog(LogEventType.Info, $"PartExportFromCam3D({partGuid}) machinablePart found");
                    var corrupted = false;
                    var partLength = machinablePartCreated.GetFieldValueAsDouble("_LENGTH");
                    var partWidth = machinablePartCreated.GetFieldValueAsDouble("_WIDTH");
                    // Either dimension below 0.01 in absolute value counts as empty geometry; for
                    // example a length of 0.005 with a width of 120 is corrupted.
                    if (Math.Abs(partLength) < 0.01 || Math.Abs(partWidth) < 0.01)
                    {
                        corrupted = true;
                    }

                    // A stored machine id that differs from the current one forces a redraw, and
                    // the second size check is skipped.
                    if (machinablePartCreated.GetFieldValueAsLong(cutMachineTypeId) != this.cuttingMachine.Id)
                    {
                        corrupted = true;
                    }
                    else
                    {
                        // ToEntity can give null when no machinable part exists on this machine;
                        // its size is then taken as 0, which marks the part as corrupted.
                        var machinablePartOnMachine = this.FindMachinablePart(partGuid, this.cuttingMachine.Id).ToEntity();
                        partLength = machinablePartOnMachine == null ? 0d : machinablePartOnMachine.GetFieldValueAsDouble("_LENGTH");
                        partWidth = machinablePartOnMachine == null ? 0d : machinablePartOnMachine.GetFieldValueAsDouble("_WIDTH");
                        if (Math.Abs(partLength) < 0.01 || Math.Abs(partWidth) < 0.01)
                        {
                            corrupted = true;
                        }
                    }

                    // Redraw reuses the found part as the reference, so
                    // GetMachinablePartForMachine can create the per-machine machinable part if it
                    // is missing.
                    if (corrupted)
                    {
                        Log.WriteLog(LogEventType.Info, $"PartExportFromCam3D({partGuid}) CORRUPTED machinablePart found: draw again");
                        result = this.RedrawSolrozoCamPart(
                            partGuid,
                            partCam3D,
                            toolingGrants,
                            bradavanStartingPoints,
                            actcutRM,
                            machinablePartCreated,
                            out machinablePartEntityId,
                            out partTools,
                            cms.MachineEntity,
                            condition);
                    }
                    else
                    {
                        // The part is reused as is: machinablePartEntityId is taken from its
                        // machinable part on this machine and partTools stays null on this path.
                        machinablePartEntityId = this.FindMachinablePart(partGuid, this.cuttingMachine.Id).ToEntity().Id32;
                        // Reuse counts as success without drawing anything.
                        result = true;
                    }
                }
                else
                {
                    // With no part at all, a new reference and machinable part are created, then
                    // drawn with the last DrawPart argument false, where the redraw path passes
                    // true.
                    Log.WriteLog(LogEventType.Info, $"PartExportFromCam3D({partGuid}) machinablePart is null");

                    // create it
                    machinablePartCreated = CreateSolrozoCamPart(
                        partGuid,
                        material,
                        cms.MachineEntity,
                        actcutRM,
                        condition);

                    // DrawPart works on the new machinable part's Id32 and fills partTools.
                    result = this.Drafter.DrawPart(
                        SolrozoCamContext.Context,
                        machinablePartCreated.Id32,
                        partCam3D,
                        toolingGrants,
                        bradavanStartingPoints,
                        setAsDefaultPartGeometry,
                        out partTools,
                        false);
                    // Refresh reloads the entity after the drafter has written to it, before its
                    // id is recorded.
                    machinablePartCreated.Refresh();
                    machinablePartEntityId = machinablePartCreated.Id32;

                    // Drafter sizes below 0.01 turn the result to false even when DrawPart
                    // returned true; the created part stays in the model.
                    if (Math.Abs(this.Drafter.Length) < 0.01
                        || Math.Abs(this.Drafter.Width) < 0.01)
                    {
                        Log.WriteLog(LogEventType.WARNING, $"PartExportFromCam3D({partGuid}) Error on DrawPart");
                        result = false;
                    }
                }
            }

            // machinablePartEntityId is still -1 when no machinable part was found or created, so
            // partCreated may not resolve to an entity. EMFCreation then writes no preview and
            // only deletes any stale file.
            var partCreated = this.SolrozoCamContext.Context.ToContext()
                                  .EntityManager.GetEntity(machinablePartEntityId, resultPartId);

            bool updateMachinable = false;
            if (SolrozoCamUtil.Version.Major == 4 && SolrozoCamUtil.Version.Minor == 1 && SolrozoCamUtil.Version.Build == 0 && SolrozoCamUtil.Version.Revision < 2891)
            {
                updateMachinable = true;
            }

            if (updateMachinable)
            {
                var lpceChamfers = partCam3D.Toolings.Parts.Chamfers;
                // The copy runs only for parts with chamfers and only when the result part was
                // resolved from machinablePartEntityId.
                if (partCreated != null && lpceChamfers != null && lpceChamfers.Count > 0)
                {
                    // GetTempFileName creates an empty temporary file, and its path receives the
                    // to-produce reference content. The file is removed once the part is saved.
                    var partReference = Path.GetTempFileName();
                    partCreated.GetFieldValueInFile(toProduceReferenceId, ref partReference);
                    partCreated.SetFieldValueFromFile(nestedReferenceId, partReference);
                    // Save persists the nested reference field, and Refresh reloads the entity
                    // before the temporary file is removed.
                    partCreated.Save();
                    partCreated.Refresh();
                    File.Delete(partReference);
                }
            }

            // Runs whatever the result, so an old preview file is deleted even when the export
            // failed; the return value of EMFCreation is ignored.
            EMFCreation(previewFile, actcutRM, partCreated);

            return result;
        }

        /// <summary>
        /// Imports a 3D file as one or more references with machinable parts on this machine. It
        /// saves each machinable part, prepares its chamfers and writes a preview for each success.
        /// The method returns true when at least one item's chamfer preparation succeeds. The
        /// thickness comes from the caller rather than from geometry.
        /// </summary>
        public bool PartExportFrom3DFile(
            ISolrozoCamCuttingMachineManager cuttingMachineManager,
            string fileName,
            string partGuid,
            double partThickness,
            string previewFile,
            string materialCodeName,
            out List<RemoteTool> partTools)
        {
            Log.WriteLog(LogEventType.Info, $"PartExportFrom3DFile({partGuid}) Enter into method");
            #region check input

            var result = false;
            // Set first so every early return leaves partTools null; later it holds the tools from
            // the last PrepareChanfer call.
            partTools = null;

            // get cut machine
            var cms = cuttingMachineManager.GetCutMachine(this.cuttingMachine.Id).ToCutMachine();

            // Without the machine there is no machine entity or condition for the import, so the
            // method returns false.
            if (cms == null)
            {
                return result;
            }

            #endregion

            // load material
            var manager = new SolrozoCamMaterialManager(this.lSolrozoCamContext);
            // The material must match both grade and the caller's thickness, or the import stops
            // with false.
            var material = manager.FindMaterialFromGradeAndThickness(materialCodeName, partThickness).ToEntity();

            if (material == null)
            {
                return result;
            }

            // The quality is looked up by grade name alone, is created when missing, and is what
            // CreateReferenceFrom3DFile receives.
            var quality = manager.FindOrCreateQuality(materialCodeName);

            if (quality == null)
            {
                return result;
            }

            // The default condition for this machine and material is required to create the
            // machinable parts.
            var condition = cms.CutMachineInfo.GetDefaultCondition(material);

            if (condition == null)
            {
                return result;
            }

            // create machinable parts for the 3d file
            var actcutRM = ActcutReferenceManager.Create();
            // Each element pairs a reference (Item1) with its machinable part (Item2).
            var machinablePartEntityIdList =
                actcutRM.CreateReferenceFrom3DFile(
                    SolrozoCamContext.Context.ToContext(),
                    partGuid,
                    fileName,
                    quality,
                    cms.MachineEntity,
                    condition);

            // A null or empty result leaves the return value false.
            if (machinablePartEntityIdList != null
                && machinablePartEntityIdList.Count() > 0)
            {
                // All items share one previewFile: EMFCreation deletes and rewrites it on each
                // success, so the file ends up holding the preview of the last item whose chamfers
                // were prepared.
                foreach (var machinablePartEntityIdItem in machinablePartEntityIdList)
                {
                    var referenceEntity = machinablePartEntityIdItem.Item1;
                    var machinablePartEntity = machinablePartEntityIdItem.Item2;
                    // The machinable part is saved before chamfer preparation reads its reference.
                    actcutRM.SaveMachinablePart(
                                SolrozoCamContext.Context.ToContext(),
                                machinablePartEntity,
                                true);

                    // A fresh callback is built per item; it only captures actcutRM and the
                    // context.
                    var setAsDefaultPartGeometry = SetAsDefaultPartGeometry(actcutRM);

                    // PrepareChanfer works on the reference id, not on the machinable part id
                    // saved just above.
                    if (this.Drafter.PrepareChanfer(SolrozoCamContext.Context, referenceEntity.Id32, setAsDefaultPartGeometry, out partTools))
                    {
                        EMFCreation(previewFile, actcutRM, referenceEntity);
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes any existing emfFile, then writes the entity's preview to it. The result is
        /// false when the entity is null or has a negative id.
        /// </summary>
        public bool PartExportPreview(IWrapperEntity resultPart, string emfFile)
        {
            var actcutRM = ActcutReferenceManager.Create();
            return EMFCreation(emfFile, actcutRM, resultPart.ToEntity());
        }

        /// <summary>
        /// Resolves a part name to a machinable part on a machine, where -1 means the current
        /// machine. It first looks for machinable-part entries matching both machine and name and
        /// returns the first reference machinable part of the first hit. Otherwise it scans
        /// MACHINED_PART entries of the machine for a name that matches ignoring case. The result
        /// is always a new WrapperEntity, so callers test ToEntity() for null.
        /// </summary>
        public IWrapperEntity FindMachinablePart(
            string partName,
            long cutMachineId = -1L)
        {
            var pceList =
                this.SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(
                    SolrozoCamBaseModel.mpMachinablePart,
                    LogicOperator.And,
                    SolrozoCamBaseModel.mdCutMachineId,
                    ConditionOperator.Equal,
                    cutMachineId == -1L ? this.cuttingMachine.Id : cutMachineId,
                    SolrozoCamBaseModel.mdDefaultValue,
                    ConditionOperator.Equal,
                    partName);
            pceList.Fill();

            // When several entries match, only the first is used.
            if (pceList.Count() > 0)
            {
                var actcutRM = ActcutReferenceManager.Create();
                var pce = pceList.First();

                // The wrapped value is null when the matched entry has no reference machinable
                // parts.
                return new WrapperEntity(actcutRM.GetReferenceMachinablePartList(SolrozoCamContext.Context.ToContext(), pce).FirstOrDefault());
            }

            // The fallback filters only by machine in the query; the name match is done in memory
            // below.
            var cutmachinedPartList =
                this.SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(
                    "MACHINED_PART",
                    SolrozoCamBaseModel.mdCutMachineId,
                    ConditionOperator.Equal,
                    cutMachineId == -1L ? this.cuttingMachine.Id : cutMachineId);
            cutmachinedPartList.Fill();

            // Both names are upper-cased with the invariant culture, so "ab-12" matches "AB-12".
            return new WrapperEntity(cutmachinedPartList.ToList().FirstOrDefault(
                item => item.DefaultValue.ToUpperInvariant() == partName.ToUpperInvariant()));
        }

        /// <summary>
        /// Sends nest parts to production grouped by Guid. Each group needs a to-produce reference
        /// with that Guid, and a group without one is skipped. The reference gets the first nest
        /// part's fields, machinable parts are created or updated for the group, and gap and
        /// rotation data go on the part found by Guid. With validPrep, the reference's other
        /// machinable parts are saved again. The ids from AddMachinablePart are returned.
        /// </summary>
        public List<long> PartSendToProduction(List<NestPart> nestParts, string plmUserName, bool validPrep, bool forceCreation)
        {
            var partToProduceRefList = new List<long>();
            var pceCreatedList = new List<long>();

            if (nestParts != null && nestParts.Count > 0)
            {
                // Nest parts sharing a Guid are handled together, and the first element of each
                // group supplies the reference fields.
                var nestpartGrouped = nestParts.GroupBy(np => np.Guid);
                foreach (var pceList in nestpartGrouped)
                {
                    var nestPart = pceList.First();
                    var toproduceReferenceUpdated = false;
                    IEntity toproduceReference = null;

                    var entityCollection = this.SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(
                        SolrozoCamBaseModel.mpToproduceReference,
                        SolrozoCamBaseModel.mdGuid,
                        ConditionOperator.Equal,
                        nestPart.Guid);
                    entityCollection.Fill();

                    if (entityCollection != null && entityCollection.Count > 0)
                    {
                        toproduceReference = entityCollection.FirstOrDefault();

                        // Guards against writing the same reference twice in one call.
                        if (!partToProduceRefList.Contains(toproduceReference.Id))
                        {
                            try
                            {
                                // On an exception the error is raised through RaiseSolrozoCAMError
                                // and the flag stays false, so no machinable parts are added for
                                // this group. The gap, rotation and validPrep steps below still
                                // run.
                                SetMachinablePartFieldValue(nestPart, toproduceReference, encoder);
                                toproduceReference.Save();
                                partToProduceRefList.Add(toproduceReference.Id);
                                toproduceReferenceUpdated = true;
                            }
                            catch (Exception ex)
                            {
                                RaiseSolrozoCAMError(ex.Message);
                            }
                        }

                        if (toproduceReferenceUpdated)
                        {
                            // Creation PCE
                            pceCreatedList.AddRange(this.AddMachinablePart(pceList.ToList(), toproduceReference, forceCreation));
                        }

                        // recherche la pce dans MTA
                        var machinablePartRef = FindMachinablePart(nestPart.Guid).ToEntity();
                        // The lookup uses the current machine, so gap and rotation settings go
                        // only to the part on this machine.
                        if (machinablePartRef != null)
                        {
                            // The single | evaluates both setters even when the first reports a
                            // change; the part is saved once if either returned true. For example,
                            // unchanged gaps with a new rotation type still cause a save.
                            if (this.SetPartGap(nestPart, machinablePartRef) | this.SetRotationConstraints(nestPart, machinablePartRef))
                            {
                                machinablePartRef.Save();
                            }
                        }

                        if (validPrep)
                        {
                            // handle biset
                            var bsList = null as IEnumerable<IEntity>;
                            var actcutRM = ActcutReferenceManager.Create();
                            // Lists every machinable part of the to-produce reference, whatever
                            // its machine.
                            bsList = actcutRM.GetReferenceMachinablePartList(SolrozoCamContext.Context.ToContext(), toproduceReference);

                            if (bsList != null)
                            {
                                if (bsList.Count() > 0)
                                {
                                    foreach (var bs in bsList)
                                    {
                                        // Skips the part already handled above. When
                                        // machinablePartRef is null, null compares unequal to each
                                        // Id32, so every listed part is saved.
                                        if ((machinablePartRef?.Id32 != bs.Id32))
                                        {
                                            actcutRM.SaveMachinablePart(SolrozoCamContext.Context.ToContext(), bs, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return pceCreatedList;
        }

        /// <summary>
        /// Removes the reference-step records of each nest part, limited to machined parts on this
        /// machine. A null or empty list returns true, and the result is the AND of the per-part
        /// results.
        /// </summary>
        public bool PartRemoveListFromProduction(List<NestPart> nestParts)
        {
            #region Decl and init

            var result = true;

            #endregion

            if (nestParts != null && nestParts.Count > 0)
            {
                // PartStep.Reference fills only the part positions and nested references in
                // DeleteMachinablePart.
                nestParts.ForEach(part => { result &= this.DeleteMachinablePart(part.Guid, PartStep.Reference, true); });
            }

            return result;
        }

        /// <summary>
        /// Updates the stored fields and quantity of the machinable part found by each nest part's
        /// Guid. A missing part or a failed update makes the result false, and processing continues
        /// with the other nest parts. For example, with three nest parts of which one has no part,
        /// the other two are still updated and false is returned.
        /// </summary>
        public bool PartUpdateItemList(List<NestPart> nestParts)
        {
            var result = true;

            if (nestParts != null && nestParts.Count > 0)
            {
                using (var npIterator = nestParts.GetEnumerator())
                {
                    while (npIterator.MoveNext())
                    {
                        var nestPart = npIterator.Current;
                        var pceList =
                            this.SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(
                                SolrozoCamBaseModel.mpMachinablePart,
                                SolrozoCamBaseModel.mdGuid,
                                ConditionOperator.Equal,
                                nestPart.Guid);
                        pceList.Fill();

                        // Only the first machinable part with this Guid is updated, even if
                        // several match.
                        var pceRef = pceList.FirstOrDefault();
                        if (pceRef == null)
                        {
                            result = false;
                            continue;
                        }

                        // &= keeps any earlier false while still running each update.
                        result &= this.AddNestPartParameters(pceRef, nestPart);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Collects the ids of machinable parts whose default value equals a Guid of the given nest
        /// parts. Duplicate Guids are queried once through Distinct, so repeated nest parts do not
        /// repeat ids. An id is still listed once for each matching Guid.
        /// </summary>
        public List<long> GetListFromNestPart(List<NestPart> nestParts)
        {
            var pceToUpdatedIdList = new List<long>();
            if (nestParts != null && nestParts.Count > 0)
            {
                foreach (var currentGuid in nestParts.Select(part => part.Guid).Distinct())
                {
                    var pceToUpdateList = this.SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(
                        SolrozoCamBaseModel.mpMachinablePart,
                        SolrozoCamBaseModel.mdDefaultValue,
                        ConditionOperator.Equal,
                        currentGuid);
                    pceToUpdateList.Fill();

                    foreach (var pceItem in pceToUpdateList)
                    {
                        // Skips null items so that only resolved entities contribute ids.
                        if (pceItem != null)
                        {
                            pceToUpdatedIdList.Add(pceItem.Id);
                        }
                    }
                }
            }

            return pceToUpdatedIdList;
        }

        /// <summary>
        /// Resolves each id to a machinable-part entity and keeps input order. Ids with no entity
        /// are dropped, and a null or empty list gives an empty result.
        /// </summary>
        internal List<IEntity> GetEntityListFromGuid(List<long> partToProduceRefList)
        {
            var pceList = new List<IEntity>();
            if (partToProduceRefList != null && partToProduceRefList.Count > 0)
            {
                foreach (var ptprID in partToProduceRefList)
                {
                    var pce = this.SolrozoCamContext.Context.ToContext().EntityManager.GetEntity(ptprID, SolrozoCamBaseModel.mpMachinablePart);

                    if (pce != null)
                    {
                        pceList.Add(pce);
                    }
                }
            }

            return pceList;
        }

        /// <summary>
        /// Deletes each named part with every step and no machine filter, and ANDs the results.
        /// </summary>
        public bool PartRemoveList(List<string> partGuidList)
        {
            var result = true;

            foreach (var partGuid in partGuidList)
            {
                result &= this.DeleteMachinablePart(partGuid);
            }

            return result;
        }

        /// <summary>
        /// Uses the defaults of DeleteMachinablePart: all steps, no machine filter.
        /// </summary>
        public bool DeleteMachinablePartBase(string partName)
        {
            return this.DeleteMachinablePart(partName);
        }

        /// <summary>
        /// For each machined part named partName, optionally only those on this machine, this
        /// deletes related records in one transaction per machined part. The records are machined
        /// part positions, part positions, nested references and child machined parts. Which lists
        /// are filled depends on the bits set in partStep. The return value is true on every path
        /// that returns.
        /// </summary>
        public bool DeleteMachinablePart(
            string partName,
            PartStep partStep = PartStep.All,
            bool filterOnWS = false)
        {
            var machinedPartList = this.SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(
                SolrozoCamBaseModel.mpMachinedPart,
                SolrozoCamBaseModel.mdDefaultValue,
                ConditionOperator.Equal,
                partName);
            machinedPartList.Fill();

            foreach (var machinedPart in machinedPartList)
            {
                // The machine filter reads the implemented entity's cut machine field; a null
                // entity or field compares unequal to the current id, so that machined part is
                // skipped.
                if (filterOnWS)
                {
                    var machinablePart = machinedPart.ImplementedEntity;
                    var cutMachine = machinablePart?.GetFieldValueAsEntity(cutMachineTypeId);
                    if ((cutMachine?.Id) != (this.cuttingMachine.Id))
                    {
                        continue;
                    }
                }

                // Positions are matched by part name, not by reference id.
                var machinedParts = this.SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(
                    SolrozoCamBaseModel.mpMachinedPartPos,
                    SolrozoCamBaseModel.mdDefaultValue,
                    ConditionOperator.Equal,
                    partName);

                // Each list is queried unconditionally but filled only when its bit is present;
                // for example partStep = Reference fills partPos and nestedReferences and leaves
                // the other two unfilled.
                if ((partStep & PartStep.ToProduce) == PartStep.ToProduce)
                {
                    machinedParts.Fill();
                }

                // Part positions and nested references are keyed on the implemented entity id of
                // the machined part.
                var partPos = this.SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(
                    SolrozoCamBaseModel.mpPartPos,
                    SolrozoCamBaseModel.mdReferenceId,
                    ConditionOperator.Equal,
                    machinedPart.ImplementedEntityId);

                var nestedReferences = this.SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(
                    nestedReferenceId,
                    SolrozoCamBaseModel.mdReferenceId,
                    ConditionOperator.Equal,
                    machinedPart.ImplementedEntityId);

                if ((partStep & PartStep.Reference) == PartStep.Reference)
                {
                    partPos.Fill();
                    nestedReferences.Fill();
                }

                // Child machined parts are keyed on the value the machined part holds in its
                // child-machined-part field.
                var bsChildMachinedParts =
                    this.SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(
                            SolrozoCamBaseModel.mpChildMachinedPart,
                            SolrozoCamBaseModel.mdReferenceId,
                            ConditionOperator.Equal,
                            machinedPart.GetFieldValue(SolrozoCamBaseModel.mpChildMachinedPart));

                if ((partStep & PartStep.MachinablePart) == PartStep.MachinablePart)
                {
                    bsChildMachinedParts.Fill();
                }

                // One transaction per machined part; the deletions are committed together by the
                // Save after the four loops.
                var transaction = (Transaction)(this.SolrozoCamContext.Context.ToContext().CreateTransaction());

                foreach (var entity in partPos)
                {
                    transaction.DeleteEntity(entity);
                }

                foreach (var entity in machinedParts)
                {
                    transaction.DeleteEntity(entity);
                }

                foreach (var entity in nestedReferences)
                {
                    transaction.DeleteEntity(entity);
                }

                foreach (var entity in bsChildMachinedParts)
                {
                    transaction.DeleteEntity(entity);
                }

                transaction.Save();
            }

            return true;
        }

        /// <summary>
        /// Returns, for each Guid that has a machinable part with a positive Id32, the drafter's
        /// tools merged by code. The dictionary is null when no Guid yields a tool, so callers must
        /// test for null rather than for an empty dictionary. A Guid repeated in the input adds its
        /// quantities again; for example, tool Qty 3 listed twice gives 6.
        /// </summary>
        public Dictionary<string, List<RemoteTool>> GetPartListTools(string[] partGuidList)
        {
            var result = default(Dictionary<string, List<RemoteTool>>);

            if (partGuidList != null && partGuidList.Count() > 0)
            {
                for (int i = 0; i < partGuidList.Length; i++)
                {
                    var partGuid = partGuidList[i];
                    var iPart = this.FindMachinablePart(partGuid).ToEntity();
                    // Guids that resolve to no entity, or to an id of 0 or less, are left out of
                    // the result.
                    if (iPart != null && iPart.Id32 > 0)
                    {
                        var toolsList = this.Drafter.GetPartListTools(this.SolrozoCamContext.Context, iPart.Id32);
                        if (toolsList != null && toolsList.Count > 0)
                        {
                            // The dictionary is created only once the first non-empty tool list
                            // arrives.
                            if (result == null)
                            {
                                result = new Dictionary<string, List<RemoteTool>>();
                            }

                            foreach (var toolSource in toolsList)
                            {
                                if (!result.ContainsKey(partGuid))
                                {
                                    result.Add(partGuid, new List<RemoteTool>());
                                }

                                // Tools are merged by code. The first occurrence keeps its own
                                // Qty, and every later occurrence with the same code adds its Qty.
                                // For example, Qty values 3 and 5 for one code give 8.
                                var tool = result[partGuid].Where(existingTool => existingTool.Code == toolSource.Code).FirstOrDefault();
                                if (tool == null)
                                {
                                    // A new RemoteTool is stored instead of the source, so the Qty
                                    // additions below never change the drafter's objects.
                                    tool = new RemoteTool()
                                    {
                                        Code = toolSource.Code,
                                        Libelle = toolSource.Libelle,
                                        Qty = toolSource.Qty
                                    };
                                    result[partGuid].Add(tool);
                                }
                                else
                                {
                                    tool.Qty += toolSource.Qty;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        #region Customizable methods

        /// <summary>
        /// Builds the custom field definitions once and passes the same list and the same fixError
        /// to both CreateCustomFields calls.
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            var lContext = this.lSolrozoCamContext.Context;
            var cff = SolrozoCamCustomFields();

            // Fields on the result part are created only when the machinable-part fields succeed,
            // and the result is that of the second call.
            if (this.CreateCustomFields(lContext, machinablePartId, cff, fixError))
            {
                return this.CreateCustomFields(lContext, resultPartId, cff, fixError);
            }

            return false;
        }

        /// <summary>
        /// Rotates the offcut identified by offcutGuid through the drafter. The method returns
        /// false without calling the drafter when the stock manager finds no offcut, and otherwise
        /// returns the drafter's result.
        /// </summary>
        public bool RotateOffcut(
            string offcutGuid,
            double angle)
        {
            #region Decl and Init

            var result = false;

            #endregion

            var solrozoCamWrapperOffcutManager = new SolrozoCamStockManager(this.lSolrozoCamContext);
            var entity = solrozoCamWrapperOffcutManager.GetSolrozoCamOffcutEntity(offcutGuid).ToEntity();
            if (entity != null)
            {
                result = this.Drafter.RotateOffcut(this.SolrozoCamContext.Context, entity.Id32, angle);
            }

            return result;
        }

        /// <summary>
        /// Marks the machinable part of each nest part on this machine as Complete and saves it.
        /// Nest parts with no part are skipped, and the method returns true whatever happens.
        /// </summary>
        public bool DoAutomaticMachining(List<NestPart> nestParts)
        {
            #region Determine if work has been performed

            var isWorkPerformed = true;

            #endregion

            if (nestParts != null && nestParts.Count > 0)
            {
                using (var npIterator = nestParts.GetEnumerator())
                {
                    while (npIterator.MoveNext())
                    {
                        var nestPart = npIterator.Current;

                        var machinablePartCreated = this.FindMachinablePart(nestPart.Guid).ToEntity();
                        if (machinablePartCreated != null)
                        {
                            machinablePartCreated.Complete = true;
                            machinablePartCreated.Save();
                        }
                    }
                }
            }

            return isWorkPerformed;
        }
        #endregion

        #region OFFCUT

        /// <summary>
        /// Generate a DPR and an EMF.
        /// </summary>
        /// <param name="face">If Null then the offcut must exist !</param>
        public bool OffcutExportFromFace3D(
            ISolrozoCamCuttingMachineManager cuttingMachineManager,
            bool offcutExists,
            Face3D face,
            string offcutGuid,
            string previewFile,
            string materialCodeName,
            double thickness)
        {
            // True only when a face was given and DrawOffcut succeeded. With a null face the
            // result stays false, even though the DPR and preview export may still run.
            var result = false;

            #region Preconditions

            var cutMachineReference = default(ICutMachine);
            var solrozoCamMaterialManager = default(SolrozoCamMaterialManager);

            solrozoCamMaterialManager = new SolrozoCamMaterialManager(this.lSolrozoCamContext);
            cutMachineReference = cuttingMachineManager.GetCutMachine(this.cuttingMachine.Id).ToCutMachine();

            // A missing machine ends the method with false before any file is touched.
            if (cutMachineReference == null)
            {
                return result;
            }

            var materialEntity = solrozoCamMaterialManager.FindMaterialFromGradeAndThickness(materialCodeName, thickness).ToEntity();
            // The material must match grade and thickness; otherwise no offcut is created or
            // exported.
            if (materialEntity == null)
            {
                return result;
            }

            cutMachineReference.CutMachineInfo.GetDefaultCondition(materialEntity);

            #endregion

            var solrozoCamOffcutManager = new SolrozoCamStockManager(this.lSolrozoCamContext);

            #region implementation
            var offcutEntity = default(IEntity);

            // A face means a new offcut entity is created from the material and drawn.
            // offcutExists is passed to the drafter, and the entity is refreshed after drawing.
            if (face != null)
            {
                var solrozoCamCommon = new WrapperEntity(materialEntity);
                offcutEntity = solrozoCamOffcutManager.CreateSolrozoCamOffcutEntity(offcutGuid, solrozoCamCommon).ToEntity();

                result = this.Drafter.DrawOffcut(this.lSolrozoCamContext.Context, offcutEntity.Id32, face, offcutExists);
                offcutEntity.Refresh();
            }
            else
            {
                // Without a face the offcut is only looked up by Guid, and a missing one skips the
                // export below.
                offcutEntity = solrozoCamOffcutManager.GetSolrozoCamOffcutEntity(offcutGuid).ToEntity();
            }
            #endregion

            if (offcutEntity != null)
            {
                // Looks up an entity of type cutMachineId under the offcut's id; its presence with
                // a non-negative id gates the export.
                var cutMachine = this.lSolrozoCamContext.Context.ToContext().EntityManager.GetEntity(offcutEntity.Id, cutMachineId);

                // The old preview is deleted before the export check, so it disappears even when
                // no export follows.
                if (File.Exists(previewFile))
                {
                    File.Delete(previewFile);
                }

                if ((cutMachine != null) && (cutMachine.Id >= 0))
                {
                    var nestManager = new SolrozoCamNestingManager(lSolrozoCamContext);
                    // The nesting manager exports the DPR and the preview by Guid; previewFile
                    // itself is not passed to it.
                    nestManager.ExportOffcutDprAndPreviewFromGuid(offcutGuid);
                }
            }

            return result;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Ensures a machinable part exists on cutMachine for the given reference, then redraws it
        /// with the last DrawPart argument true. When chamfers are present, the part found by Guid
        /// on this machine first has its geometry initialised, and drawing is skipped when no such
        /// part exists. If no positive id comes back, nothing is drawn, the result stays true and
        /// that id is passed out.
        /// </summary>
        private bool RedrawSolrozoCamPart(
            string partGuid,
            Cam3D partCam3D,
            SolrozoCamDrafterToolingGrants toolingGrants,
            List<StartingPoint> bradavanStartingPoints,
            IActcutReferenceManager actcutRM,
            IEntity machinablePart,
            out long machinablePartEntityId,
            out List<RemoteTool> partTools,
            IEntity cutMachine,
            IEntity condition)
        {
            var result = true;
            // Set first because the drawing step that assigns it may be skipped.
            partTools = null;

            var solrozoPceId = this.GetMachinablePartForMachine(actcutRM, machinablePart, cutMachine, condition);
            if (solrozoPceId > 0)
            {
                var skipDraw = false;
                var lpceChamfers = partCam3D.Toolings.Parts.Chamfers;
                if (lpceChamfers != null && lpceChamfers.Count > 0)
                {
                    // The lookup uses the current machine, which may differ from cutMachine if the
                    // caller passed another machine entity.
                    var machinablePartFound = this.FindMachinablePart(partGuid).ToEntity();
                    if (machinablePartFound != null)
                    {
                        actcutRM.InitMachinablePartGeometry(this.SolrozoCamContext.Context.ToContext(), machinablePartFound);
                    }
                    else
                    {
                        skipDraw = true;
                    }
                }

                if (!skipDraw)
                {
                    var setAsDefaultPartGeometry = SetAsDefaultPartGeometry(actcutRM);
                    result &= this.Drafter.DrawPart(
                        SolrozoCamContext.Context,
                        solrozoPceId,
                        partCam3D,
                        toolingGrants,
                        bradavanStartingPoints,
                        setAsDefaultPartGeometry,
                        out partTools,
                        true);
                }
            }

            // Set on every path, including -1 when no machinable part could be found or created.
            machinablePartEntityId = solrozoPceId;
            return result;
        }

        /// <summary>
        /// Keeps the reference's machinable part on cutMachine and deletes those on other machines;
        /// each deletion runs in its own transaction, and failures leave the part in place. When
        /// none matches, a new one named after the reference's default value is created and saved,
        /// and the reference's default machine is updated. For example, parts on machines 5 and 7
        /// with cutMachine 7 leave only the one on 7.
        /// </summary>
        private int GetMachinablePartForMachine(
            IActcutReferenceManager actcutRM,
            IEntity reference,
            IEntity cutMachine,
            IEntity condition)
        {
            IEntity machinablePart = null;
            var found = false;

            var machinablePartList = actcutRM.GetReferenceMachinablePartList(this.SolrozoCamContext.Context.ToContext(), reference);
            if (machinablePartList.Count() > 0)
            {
                foreach (var machinablePartItem in machinablePartList)
                {
                    // The stored long is compared with the machine's Id32; when several parts
                    // match, the last one in the list is kept.
                    if (machinablePartItem.GetFieldValueAsLong(cutMachineTypeId) != cutMachine.Id32)
                    {
                        try
                        {
                            var transaction = this.SolrozoCamContext.Context.ToContext().CreateTransaction();
                            transaction.DeleteEntity(machinablePartItem);
                            transaction.Save();
                        }
                        catch
                        {
                            // a machinable part that can not be deleted is kept
                        }

                        continue;
                    }

                    found = true;
                    machinablePart = machinablePartItem;
                }
            }

            if (!found)
            {
                // Created with the same 0 and false arguments as in CreateSolrozoCamPart and saved
                // at once, before the reference is pointed at the machine.
                machinablePart = actcutRM.CreateMachinablePart(this.SolrozoCamContext.Context.ToContext(), reference, cutMachine, condition, reference.DefaultValue, 0d, false);
                actcutRM.SaveMachinablePart(this.SolrozoCamContext.Context.ToContext(), machinablePart, true);
                reference.SetFieldValue(defaultMachineTypeId, cutMachine);
                reference.Save();
            }

            // The id is returned as -1 when creation gave null, which RedrawSolrozoCamPart treats
            // as nothing to draw.
            return machinablePart == null ? -1 : machinablePart.Id32;
        }

        /// <summary>
        /// Creates or updates machinable parts for one Guid group and returns the ids that were
        /// saved. With no existing part for the group's Guid, or with forceCreation, one new part
        /// per nest part is created and linked to the to-produce reference. Otherwise existing
        /// parts are matched to nest parts by NESTDET_ID, and nest parts without a match get no
        /// part.
        /// </summary>
        private List<long> AddMachinablePart(List<NestPart> currentNestPartList, IEntity toProduceReference, bool forceCreation = false)
        {
            var machinablePartCreatedList = new List<long>();

            var pceList = this.SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(
                SolrozoCamBaseModel.mpMachinablePart,
                SolrozoCamBaseModel.mdGuid,
                ConditionOperator.Equal,
                currentNestPartList.First().Guid);
            pceList.Fill();

            // The non-short-circuit | reads both operands; either an empty list or forceCreation
            // selects creation, so forcing adds parts next to existing ones.
            if (pceList.Count == 0 | forceCreation)
            {
                using (var npIterator = currentNestPartList.GetEnumerator())
                {
                    while (npIterator.MoveNext())
                    {
                        var nestPart = npIterator.Current;
                        var pieceEntity = this.SolrozoCamContext.Context.ToContext().EntityManager.CreateEntity(SolrozoCamBaseModel.mpMachinablePart);
                        // MACHINABLE_GUID stores the to-produce reference id, which links each new
                        // part to that reference.
                        pieceEntity.SetFieldValue("MACHINABLE_GUID", toProduceReference.Id);
                        this.AddMachinablePartInternal(machinablePartCreatedList, nestPart, pieceEntity);
                    }
                }
            }
            else
            {
                var nestedPieceIdList = new List<int>();

                foreach (var pieceEntity in pceList)
                {
                    // For example, nest parts with NestdetId 1, 2 and 3 and existing parts with 1
                    // and 2 update those two, while 3 only reaches the check below.
                    var currentNestedPieceId = pieceEntity.GetFieldValueAsInt("NESTDET_ID");
                    var nestPartFinded = currentNestPartList.FirstOrDefault(np => np.NestdetId == currentNestedPieceId);
                    if (nestPartFinded != null)
                    {
                        this.AddMachinablePartInternal(machinablePartCreatedList, nestPartFinded, pieceEntity);
                        nestedPieceIdList.Add(currentNestedPieceId);
                    }
                    else
                    {
                        Log.WriteLog(
                            LogEventType.DEBUG,
                            string.Format(".AddMachinablePart( existing nested = {0} - not found !)", currentNestedPieceId));
                    }
                }

                if (nestedPieceIdList.Count > 0)
                {
                    // Unmatched nest parts are only logged at debug level; nothing is created for
                    // them here.
                    if (currentNestPartList.Select(np => np.NestdetId).ToList().Except(nestedPieceIdList).Any())
                    {
                        Log.WriteLog(LogEventType.DEBUG, $".AddMachinablePart part not used for BiSet ???");
                    }
                }
            }

            return machinablePartCreatedList;
        }

        /// <summary>
        /// Writes the nest part fields and NESTDET_ID, saves, then sets name, quantity, catalog
        /// flag and priority and saves again. The id is recorded only after both saves succeed; on
        /// an exception an error is raised and the id is not added.
        /// </summary>
        private void AddMachinablePartInternal(List<long> machinablePartCreatedList, NestPart nestPart, IEntity pieceEntity)
        {
            try
            {
                SetMachinablePartFieldValue(nestPart, pieceEntity, encoder, nestPart.NestdetId);
                // The first Save comes before the additional fields, so a later failure leaves the
                // entity saved with only the copied fields.
                pieceEntity.Save();

                // Fill additionnal fields
                pieceEntity.SetFieldValue(SolrozoCamBaseModel.FDefaultValue, nestPart.Guid);
                pieceEntity.SetFieldValue("_QUANTITY", nestPart.Quantity);
                pieceEntity.SetFieldValue(SolrozoCamBaseModel.F_IS_CATALOG_PART, nestPart.IsCatalogPart);
                pieceEntity.SetFieldValue(SolrozoCamBaseModel.FPriority, nestPart.Priority);
                pieceEntity.Save();

                machinablePartCreatedList.Add(pieceEntity.Id);
            }
            catch (Exception ex)
            {
                RaiseSolrozoCAMError($"{ex.Message}");
            }
        }

        /// <summary>
        /// Creates a reference named partName with the material, saves it with this machine as its
        /// default, then creates its machinable part with the given condition. The refreshed
        /// machinable part is returned, not the reference.
        /// </summary>
        private IEntity CreateSolrozoCamPart(
            string partName,
            IEntity material,
            IEntity cutMachine,
            IActcutReferenceManager actcutRM,
            IEntity condition)
        {
            // get reference
            var reference = actcutRM.CreateReference(
                this.lSolrozoCamContext.Context.ToContext(),
                partName,
                material);

            // The reference is saved before CreateMachinablePart receives it.
            reference.SetFieldValue(defaultMachineTypeId, cutMachine);
            reference.Save();

            // create machinable part
            var machinablePartCreated = actcutRM.CreateMachinablePart(
                this.lSolrozoCamContext.Context.ToContext(),
                reference,
                cutMachine,
                condition,
                partName,
                0d,
                false);
            machinablePartCreated.Refresh();

            return machinablePartCreated;
        }

        /// <summary>
        /// Only finds; it returns the first machinable-part entry whose default value equals
        /// partName, or null when none exists. A cutMachineId of zero or more filters on that
        /// machine, and a negative one searches all machines; for example 0 still filters, while -1
        /// does not.
        /// </summary>
        private IEntity CreateSolrozoCamPartReference(string partName, long cutMachineId)
        {
            IEntity machinablePartCreated;
            IEntityList machinablePartCreatedList;
            if (cutMachineId >= 0L)
            {
                // Filter on workstation
                machinablePartCreatedList =
                    this.lSolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(
                    machinablePartId,
                    LogicOperator.And,
                    cutMachineTypeId,
                    ConditionOperator.Equal,
                    cutMachineId,
                    defaultValueId,
                    ConditionOperator.Equal,
                    partName);
            }
            else
            {
                // No filter on workstation
                machinablePartCreatedList = this.lSolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(
                    machinablePartId,
                    defaultValueId,
                    ConditionOperator.Equal,
                    partName);
            }

            machinablePartCreatedList.Fill();

            if (machinablePartCreatedList.Count == 0)
            {
                return null;
            }

            // When several entries match, the first one in the list is returned.
            machinablePartCreated = machinablePartCreatedList[0];
            return machinablePartCreated;
        }

        /// <summary>
        /// Copies the nest part fields and adjusts _QUANTITY, then saves. The result is true only
        /// when the stored quantity equals the requested one after the save, and false on any
        /// exception.
        /// </summary>
        private bool AddNestPartParameters(IEntity machinablePartRef, NestPart part)
        {
            bool result;

            try
            {
                SetMachinablePartFieldValue(part, machinablePartRef, encoder);

                var quantity = machinablePartRef.GetFieldValueAsInt("_QUANTITY");
                var producedQuantity = machinablePartRef.GetFieldValueAsInt("_PRODUCED_QUANTITY");
                // Raised when the stored value is lower, and lowered when the remaining amount
                // still fits. For example, stored 10, produced 4 and requested 6 give 6 because 10
                // - 4 = 6 ≤ 6. Stored 10, produced 2 and requested 6 keep 10, and the method
                // returns false.
                if (quantity < part.Quantity
                    || (quantity > part.Quantity && quantity - producedQuantity <= part.Quantity))
                {
                    machinablePartRef.SetFieldValue("_QUANTITY", part.Quantity);
                }

                machinablePartRef.Save();

                result = machinablePartRef.GetFieldValueAsInt("_QUANTITY") == part.Quantity;
            }
            catch (Exception ex)
            {
                // The part name prefixes the error so the failing nest part can be identified.
                RaiseSolrozoCAMError(part.PartName + " : " + ex.Message);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Deletes any existing previewFile first, so a stale preview never survives a failed
        /// export. It then writes the entity's _PREVIEW field to that path when the entity is
        /// non-null with a non-negative id. The result is true only when that write was attempted.
        /// </summary>
        private bool EMFCreation(string previewFile, IActcutReferenceManager actcutRM, IEntity machinablePartCreated)
        {
            var result = false;

            if (File.Exists(previewFile))
            {
                File.Delete(previewFile);
            }

            if (machinablePartCreated != null)
            {
                if (machinablePartCreated.Id >= 0L)
                {
                    // previewFile is passed by reference and is a local copy; no caller reads the
                    // value back.
                    machinablePartCreated.GetFieldValueInFile("_PREVIEW", ref previewFile);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a callback that takes a machinable part id, loads that part and marks its
        /// geometry as default with both flags false. The context is read when the callback runs,
        /// not when it is built.
        /// </summary>
        private Action<int> SetAsDefaultPartGeometry(IActcutReferenceManager actcutRM)
        {
            return new Action<int>(solrozoPceId =>
                {
                    Log.WriteLog(LogEventType.Info, $"SetAsDefaultPartGeometry: {solrozoPceId} BEGIN");
                    var machinablePart = SolrozoCamContext.Context.ToContext().EntityManager.GetEntity(solrozoPceId, machinablePartId);
                    actcutRM.SetMachinablePartGeometryAsDefault(
                               SolrozoCamContext.Context.ToContext(),
                               machinablePart,
                               false,
                               false);
                });
        }

        /// <summary>
        /// Copies 28 text fields of the nest part onto the entity, each converted with ToASCII
        /// using the given encoder. NESTDET_ID is written only when a value is passed. Any
        /// exception is logged and rethrown, so each caller's own catch decides what happens. A
        /// failure midway leaves the earlier fields set but unsaved.
        /// </summary>
        private static void SetMachinablePartFieldValue(NestPart part, IEntity pieceEntity, Encoder encoder, int? nestdetId = null)
        {
            try
            {
                pieceEntity.SetFieldValue("CONTRACT_NAME", part.ContractName.ToASCII(encoder));
                pieceEntity.SetFieldValue("CONTRACT_DESCRIPTION", part.ContractDescription.ToASCII(encoder));
                pieceEntity.SetFieldValue("PROJECT_NAME", part.ProjectName.ToASCII(encoder));
                pieceEntity.SetFieldValue("PROJECT_DESCRIPTION", part.ProjectDescription.ToASCII(encoder));
                pieceEntity.SetFieldValue("DRAWING_NAME", part.DrawingName.ToASCII(encoder));
                pieceEntity.SetFieldValue("ASSEMBLY_NAME", part.AssemblyName.ToASCII(encoder));
                pieceEntity.SetFieldValue("PART_NAME", part.PartName.ToASCII(encoder));
                pieceEntity.SetFieldValue("MATERIAL_NAME", part.MaterialName.ToASCII(encoder));
                pieceEntity.SetFieldValue("DESCRIPTION", part.Description.ToASCII(encoder));
                pieceEntity.SetFieldValue("TREATMENT_NAME", part.TreatmentName.ToASCII(encoder));
                pieceEntity.SetFieldValue("FINISH_NAME", part.FinishName.ToASCII(encoder));
                pieceEntity.SetFieldValue("COMMENT1", part.Comment1.ToASCII(encoder));
                pieceEntity.SetFieldValue("COMMENT2", part.Comment2.ToASCII(encoder));
                pieceEntity.SetFieldValue("COMMENT3", part.Comment3.ToASCII(encoder));
                pieceEntity.SetFieldValue("COMMENT4", part.Comment4.ToASCII(encoder));
                pieceEntity.SetFieldValue("CUSTOMER_NAME", part.CustomerName.ToASCII(encoder));
                pieceEntity.SetFieldValue("PROJECT_COMMENT1", part.ProjectComment1.ToASCII(encoder));
                pieceEntity.SetFieldValue("PROJECT_COMMENT2", part.ProjectComment2.ToASCII(encoder));
                pieceEntity.SetFieldValue("PROJECT_COMMENT3", part.ProjectComment3.ToASCII(encoder));
                pieceEntity.SetFieldValue("PROJECT_SOURCE", part.ProjectSource.ToASCII(encoder));
                pieceEntity.SetFieldValue("PART_SOURCE", part.PartSource.ToASCII(encoder));
                pieceEntity.SetFieldValue("PHASE_NAME", part.PhaseName.ToASCII(encoder));
                pieceEntity.SetFieldValue("JOB_NAME", part.JobName.ToASCII(encoder));
                pieceEntity.SetFieldValue("PREPARATION_DEGREE", part.PreparationDegree.ToASCII(encoder));
                pieceEntity.SetFieldValue("EXECUTION_CLASS", part.ExecutionClass.ToASCII(encoder));
                pieceEntity.SetFieldValue("LENGTH_UNIT", part.LengthUnit.ToASCII(encoder));
                pieceEntity.SetFieldValue("WIDTH_UNIT", part.WidthUnit.ToASCII(encoder));
                pieceEntity.SetFieldValue("TOOL_NAME_LIST", part.ToolNameList.ToASCII(encoder));

                // Only AddMachinablePartInternal passes a value; the other callers leave
                // NESTDET_ID as it is.
                if (nestdetId.HasValue)
                {
                    pieceEntity.SetFieldValue("NESTDET_ID", nestdetId);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "SetMachinablePartFieldValue", "", false);
                throw ex;
            }
        }

        /// <summary>
        /// Chooses one rotation type by priority: any rotation, then 90°, then XY symmetry as half
        /// turn, else none. The rotated flag is set from AllowSymX or AllowSymY. For example,
        /// AllowAnyRotation and AllowRotation90 both true give Any. The method returns true when
        /// either update call returns true.
        /// </summary>
        private bool SetRotationConstraints(NestPart part, IEntity pieceEntity)
        {
            var result = false;
            var rotationConstraintSymXY = (part.AllowSymX || part.AllowSymY);
            var rotationType = RotationAuthorization.None;
            if (part.AllowAnyRotation)
            {
                rotationType = RotationAuthorization.Any;
            }
            else if (part.AllowRotation90)
            {
                rotationType = RotationAuthorization.Quarter;
            }
            else if (part.AllowSymXY)
            {
                rotationType = RotationAuthorization.Half;
            }

            // The non-short-circuit | runs both updates regardless of the first one's result.
            result = result | UpdateEntityValue(pieceEntity, FPfRotationtype, (long)rotationType) | UpdateEntityValue(pieceEntity, FPfIsRotated, rotationConstraintSymXY);

            return result;
        }

        /// <summary>
        /// Writes the four gap values with |= so each update runs. The result is true when any
        /// UpdateEntityValue call returns true.
        /// </summary>
        private bool SetPartGap(NestPart part, IEntity pieceEntity)
        {
            var result = false;

            result |= UpdateEntityValue(pieceEntity, FPfGapBottom, part.GapBottom);
            result |= UpdateEntityValue(pieceEntity, FPfGapTop, part.GapTop);
            result |= UpdateEntityValue(pieceEntity, FPfGapLeft, part.GapLeft);
            result |= UpdateEntityValue(pieceEntity, FPfGapRight, part.GapRight);
            // The gapped flag is set when any of the four gaps changed in this call or when
            // GapType is 2; otherwise the stored flag is kept. The final result also reports
            // whether the flag itself changed.
            if (result || part.GapType == 2)
            {
                result |= UpdateEntityValue(pieceEntity, FPfIsGapped, true);
            }

            return result;
        }

        /// <summary>
        /// Defines the 29 custom fields that CheckCustomFields creates on machinable parts and
        /// result parts. All are String except the last, which is Text. Each is visible in all
        /// sections, and Format and Quantité dans le projet also carry the unit label.
        /// </summary>
        private List<ISolrozoCamCustomField> SolrozoCamCustomFields()
        {
            // A new list is built on each call, so callers may keep or change it without affecting
            // later calls.
            return new List<ISolrozoCamCustomField>()
            {
                    new SolrozoCamCustomField(
                    FExternalCode,
                    "Code externe",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FExternalCode2,
                    "Code externe 2",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FExternalCode3,
                    "Code externe 3",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FRefChantier,
                    "Ref Chantier",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FRefChantier2,
                    "Ref Chantier 2",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FRefChantier3,
                    "Ref Chantier 3",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FRefChantier4,
                    "Ref Chantier 4",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FCodeChantier,
                    "Code Chantier",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FCodeChantier2,
                    "Code Chantier 2",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FCodeChantier3,
                    "Code Chantier 3",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FCodeChantier4,
                    "Code Chantier 4",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FCodeSousEnsembleChantier,
                    "Code sous ensemble Chantier",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FRepereChantier1,
                    "Repere chantier 1",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FRepereChantier2,
                    "Repere chantier 2",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FRepereChantier3,
                    "Repere chantier 3",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FRepereChantier4,
                    "Repere chantier 4",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FRepereNiveau1,
                    "Repere niveau 1",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FRepereNiveau2,
                    "Repere niveau 2",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FLibRepereNiveau0,
                    "Lib repere niveau 0",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FLibRepereNiveau1,
                    "Lib repere niveau 1",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FLibRepereNiveau2,
                    "Lib repere niveau 2",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FNumBiset,
                    "Numero de biset",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FClassCoupeFp,
                    "Classe coupe flat pattern",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FPriorite,
                    "Priorite",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FTempsPasseur,
                    "Temps passeur",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FFormat,
                    "Format",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection,
                    libUnit: UnitConverter.sLibUnit()),
                    new SolrozoCamCustomField(
                    FQtyInProject,
                    "Quantité dans le projet",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection,
                    libUnit: UnitConverter.sLibUnit()),
                    new SolrozoCamCustomField(
                    FContractCode,
                    "Code de contrat",
                    FieldDescriptionType.String,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection),
                    new SolrozoCamCustomField(
                    FPartComments,
                    "Commentaires de pièce",
                    FieldDescriptionType.Text,
                    fieldVisible: FieldDescriptionVisibilityType.AllSection)
            };
        }

        #endregion
    }
}
