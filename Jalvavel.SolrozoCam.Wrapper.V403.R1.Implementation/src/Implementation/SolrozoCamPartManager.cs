/*
 * Manages the CAM records of parts for one cut machine: it exports parts from Cam3D geometry or 3D
 * files, sends nest parts to production, updates quantities, gaps and rotation options, deletes
 * parts and gathers tool lists. An export resolves the cut machine, the material and the default
 * condition. It then finds, reuses or creates a reference and its machinable part, draws it
 * through the lazily built Drafter and writes the stored preview to a file. Most methods read
 * cbc.Context and cm.Id when called, so the context and the cut machine must be set, through a
 * constructor or the properties, before use. A fresh Actcut reference manager is made per public
 * call and handed to the private helpers and callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ValvoNia.Base.Extensions;

using SolrozoCAM = Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation;
using ActcutModelManager = Actcut.ActcutModelManager;
using ResourceManager = Actcut.ResourceManager;
using Core = ValvoNia;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// Implements the part manager interface on top of SolrozoCamBase, which supplies the encoder,
    /// RaiseSolrozoCAMError, UpdateEntityValue and the custom field creation used below.
    /// </summary>
    public class SolrozoCamPartManager : SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamPartManager
    {
        #region [ Constants ]
        /// <summary>
        /// Field names passed to the entity field accessors. CLI_CUT_MACHINE_TYPE holds the same
        /// text as the literal used in the MACHINABLE_PART queries below, so the two must be
        /// changed together.
        /// </summary>
        private const string CLI_REFERENCE = "_REFERENCE";
        private const string CLI_NAME = "_NAME";
        private const string CLI_DEFAULT_CUT_MACHINE_TYPE = "_DEFAULT_CUT_MACHINE_TYPE";
        private const string CLI_MATERIAL = "_MATERIAL";
        private const string CLI_MACHINABLE_PART = "_MACHINABLE_PART";
        private const string CLI_CUT_MACHINE_TYPE = "_CUT_MACHINE_TYPE";
        private const string CLI_TO_PRODUCE_REFERENCE = "_TO_PRODUCE_REFERENCE";
        private const string CLI_PREPARATION = "_PREPARATION";
        private const string CLI_NESTED_REFERENCE = "_NESTED_REFERENCE";
        private const string CLI_SHEET = "_SHEET";
        #endregion

        #region [ Private variables ]
        /// <summary>
        /// Context that gives access to the entity manager and to transactions. PartList is the
        /// only member that checks it for null; the other entity operations dereference cbc.Context
        /// directly.
        /// </summary>
        private Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext cbc;
        /// <summary>
        /// Cut machine whose Id filters the part queries and selects the machine for every export.
        /// The Drafter also reads it once, when it is first built.
        /// </summary>
        private Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine cm;
        /// <summary>
        /// Rebuilt on every read of PartList, so it only holds the result of the last read.
        /// </summary>
        private List<Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamPart> partList;
        /// <summary>
        /// Backing field for Drafter; it stays null until the property is first read.
        /// </summary>
        private Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamDrafter SolrozoCamDrafter;
        #endregion

        #region [ Conctructors ]
        /// <summary>
        /// Leaves the context and the cut machine null. They must be assigned through the
        /// properties before any entity operation is called.
        /// </summary>
        public SolrozoCamPartManager()
        {
        }

        /// <summary>
        /// Chains through the context constructor, so cbc is assigned first and cm right after it.
        /// </summary>
        public SolrozoCamPartManager(Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext solrozoCamContext, Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine solrozoCamCuttingMachine) : this(solrozoCamContext)
        {
            cm = solrozoCamCuttingMachine;
        }

        public SolrozoCamPartManager(Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext solrozoCamContext) : this()
        {
            cbc = solrozoCamContext;
        }
        #endregion

        #region [ Properties ]
        /// <summary>
        /// A new context takes effect on the next query, but a Drafter built earlier keeps the
        /// model id it was created with.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext SolrozoCamContext { get => cbc; set => cbc = value; }

        /// <summary>
        /// Every query reads cm.Id at call time, so a new machine applies to the next call of every
        /// method except Drafter.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get => cm; set => cm = value; }

        /// <summary>
        /// Created on first access and then reused. It supplies the binary path for the drafter and
        /// the version tested in PartExportFromCam3D.
        /// </summary>
        private SolrozoCamUtil _SolrozoCamUtil;
        private SolrozoCamUtil SolrozoCamUtil
        {
            get
            {
                if (_SolrozoCamUtil == null)
                {
                    _SolrozoCamUtil = new SolrozoCamUtil();
                }
                return _SolrozoCamUtil;
            }
        }

        /// <summary>
        /// Needs both cbc and cm set when first read. Convert.ToInt32 throws an OverflowException
        /// if cm.Id does not fit in an int.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamDrafter Drafter
        {
            get
            {
                if (SolrozoCamDrafter == null)
                {
                    // The drafter is created once, with the model id and this manager's cut
                    // machine. Changing SolrozoCamCuttingMachine afterwards does not rebuild it.
                    this.SolrozoCamDrafter = new Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamDrafter(SolrozoCamUtil.SolrozoCamBinPath, SolrozoCamHelper.ToContext(cbc.Context).Model.Id32, Convert.ToInt32(this.cm.Id));
                }
                return this.SolrozoCamDrafter;
            }
        }

        /// <summary>
        /// Each read runs a new query for the MACHINABLE_PART rows whose _CUT_MACHINE_TYPE equals
        /// cm.Id and maps each row to a SolrozoCamPart built from its Id and DefaultValue. It
        /// returns null when no context is set.
        /// </summary>
        public List<Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamPart> PartList
        {
            get
            {
                if (this.cbc != null)
                {
                    Wpm.Implement.Manager.IEntityList list = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntityList("MACHINABLE_PART", "_CUT_MACHINE_TYPE", Wpm.Schema.Kernel.ConditionOperator.Equal, this.cm.Id);
                    list.Fill(false);
                    this.partList = (from item in list select new Model.SolrozoCamPart(item.Id, item.DefaultValue)).ToList<Model.SolrozoCamPart>();
                    return this.partList;
                }
                return null;
            }
        }

        /// <summary>
        /// Copied onto the drafter at the start of each PartExportFromCam3D call, so a change
        /// applies to the next export's drawing.
        /// </summary>
        public bool CustomizedMethod { get; set; }

        #endregion

        #region [ Public methods ]
        /// <summary>
        /// Exports the first part of a Cam3D project. It returns false early when the cut machine,
        /// the part, its profile, the material or the default condition is missing. Otherwise it
        /// redraws an existing reference, reuses it as it is, or creates a new reference and
        /// machinable part, and then writes the SOLROZO_PCE preview to previewFile. The return
        /// value is the drawing result. partTools stays null on the early exits and when the
        /// existing part is reused unchanged.
        /// </summary>
        public bool PartExportFromCam3D(Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamCuttingMachineManager cuttingMachineManager, Core.Cad.Cam3D.Cam3D partCam3D, Solrozo.Base.SolrozoCamConstants.Drafter.ExportPartAction partAction, string partGuid, string previewFile, Solrozo.Base.Interfaces.SolrozoCamDrafterToolingGrants toolingGrants, string materialCodeName, List<Core.Base.StartingPoint> bradavanStartingPoints, out List<Solrozo.Base.Model.RemoteTool> partTools)
        {
            bool ret = false;
            Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "SolrozoCamPartManager.PartExportFromCam3D - Début - Exporte la pièce [" + partGuid + @"]");
            //On récupère toutes les infos nécessaires : CM, défaut condition...
            SolrozoCAM.SolrozoCamMaterialManager materialManager = new SolrozoCAM.SolrozoCamMaterialManager(this.cbc);
            // A single reference manager for the whole export; it is passed to the helpers and
            // captured by the drafter callback.
            ActcutModelManager.IActcutReferenceManager actcutRM = ActcutModelManager.ActcutReferenceManager.Create();
            ResourceManager.ICutMachine cutMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(this.cm.Id));
            // Assigned before the first early return because an out parameter must be set on every
            // path out of the method.
            partTools = null;
            if (cutMachine == null)
                return ret;
            //récup matériau
            Core.Cad.Cam3D.ProjectStructure.Part part = partCam3D.ProjectStructure.Parts.GetFirst();
            if (part == null)
                return ret;
            Core.Cad.Cam3D.BaseData.Profile profile = part.GetProfile();
            if (profile == null)
                return ret;
            // The material is matched on the grade name together with the thickness read from the
            // part's profile, so the same grade at another thickness selects another material row.
            Wpm.Implement.Manager.IEntity materialCode = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(materialCodeName, profile.GetThickness(), true, false));
            if (materialCode == null)
                return ret;
            //récup la condition machining part / CM / Matériau
            Wpm.Implement.Manager.IEntity defautCondition = cutMachine.CutMachineInfo.GetDefaultCondition(materialCode);
            if (defautCondition == null)
                return ret;

            // mpId keeps -1 unless a branch finds or creates a part. onCreateMachinablePart is
            // only built for non-Create actions, so with Create the new-part branch passes a null
            // callback to DrawPart.
            long mpId = -1;
            Action<int> onCreateMachinablePart = null;
            Wpm.Implement.Manager.IEntity mpEnt = null;

            //On charge ou on crée le bin file via actcut3DRM
            this.Drafter.CustomizedMethod = this.CustomizedMethod;

            // For Update or any other non-Create action, the drafter callback is built and the
            // reference is looked up by name and material id before a branch is chosen.
            if (partAction != Solrozo.Base.SolrozoCamConstants.Drafter.ExportPartAction.Create)
            {
                //récupère la référence existante
                onCreateMachinablePart = this.CreateOnCreateMachinablePartAction(actcutRM);
                mpEnt = this.FindReference(partGuid, materialCode.Id);
            }

            // The existing geometry is updated unless the action is Create, or it is
            // Update with no reference found for this material. Those two cases
            // fall through to the creation branch below.
            if (partAction != Solrozo.Base.SolrozoCamConstants.Drafter.ExportPartAction.Create
                && (partAction != Solrozo.Base.SolrozoCamConstants.Drafter.ExportPartAction.Update || mpEnt != null))
            {
                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "SolrozoCamPartManager.PartExportFromCam3D - Mise à jour de la pièce [" + partGuid + "]");
                // Existing geometry path: CreateAndPutOnSheetBase makes sure the reference has a
                // machinable part for this machine, redraws it, and sets mpId to that machinable
                // part's id.
                ret = this.CreateAndPutOnSheetBase(partGuid, partCam3D, toolingGrants, bradavanStartingPoints, actcutRM, mpEnt, out mpId, out partTools, cutMachine.MachineEntity, defautCondition);
            }
            else
            {
                // Update with no reference for this material: the lookup is repeated by name
                // alone, since -1 drops the id filter. A reference found that way is moved to the
                // new material, with preparation redone.
                if (partAction == Solrozo.Base.SolrozoCamConstants.Drafter.ExportPartAction.Update && mpEnt == null)
                {
                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "SolrozoCamPartManager.PartExportFromCam3D - Création seulement usinage [" + partGuid + @"]...");
                    mpEnt = this.FindReference(partGuid, -1);
                    if (mpEnt != null)
                    {
                        //changement du matériau de la référence
                        ActcutModelManager.ChangeReferenceMaterialData materialData = new ActcutModelManager.ChangeReferenceMaterialData();
                        materialData.MaterialId = materialCode.Id;
                        materialData.DoPreparation = true;
                        Wpm.Implement.Manager.ITransaction transaction = SolrozoCamHelper.ToContext(this.cbc.Context).CreateTransaction();
                        IList<Wpm.Implement.Manager.IEntity> changedParts = null;
                        global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList errors = null;
                        // The call fills changedParts and errors through ref. Each changed part is
                        // saved as a machinable part before the transaction is saved.
                        actcutRM.ChangeReferenceMaterial((Wpm.Implement.Manager.Transaction)transaction, mpEnt, materialData, ref changedParts, ref errors);
                        if (changedParts != null)
                            foreach (Wpm.Implement.Manager.IEntity changedPart in changedParts)
                                actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(this.cbc.Context), changedPart, true);
                        // Runs whether or not changedParts was filled.
                        transaction.Save();
                    }
                }

                // mpEnt can only be non-null here after the Update retry found the part by name.
                // With Create it is still null, so the creation branch runs.
                if (mpEnt != null)
                {
                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "SolrozoCamPartManager.PartExportFromCam3D - Machinable part existante [" + partGuid + "]");
                    bool needRecompute = false;
                    //machi existante, on vérifie s'il faut recalculer le bin file
                    double partLeft = mpEnt != null ? mpEnt.GetFieldValueAsDouble("LEFT") : 0.0;
                    double partBottom = mpEnt != null ? mpEnt.GetFieldValueAsDouble("BOTTOM") : 0.0;
                    // A LEFT or BOTTOM within 0.01 of zero means the stored flat drawing has no
                    // size and forces a redraw. For example LEFT = 0.004 triggers it, while LEFT =
                    // 12.5 with BOTTOM = 3.0 does not.
                    if (Math.Abs(partLeft - 0.0) < 0.01 || Math.Abs(partBottom - 0.0) < 0.01)
                        needRecompute = true;

                    // A reference whose _MACHINABLE_PART value differs from cm.Id is redrawn for
                    // this machine. Otherwise the machinable part found by name and machine gets
                    // the same size test, and a missing one reads as 0.0, which also forces a
                    // redraw.
                    if (mpEnt.GetFieldValueAsLong(CLI_MACHINABLE_PART) != this.cm.Id)
                        needRecompute = true;
                    else
                    {
                        //même machine, on vérifie aussi le dessin à plat de la machinable part
                        Wpm.Implement.Manager.IEntity mp = SolrozoCamHelper.ToEntity(this.FindMachinablePart(partGuid, this.cm.Id));
                        partLeft = mp != null ? mp.GetFieldValueAsDouble("LEFT") : 0.0;
                        partBottom = mp != null ? mp.GetFieldValueAsDouble("BOTTOM") : 0.0;
                        if (Math.Abs(partLeft - 0.0) < 0.01 || Math.Abs(partBottom - 0.0) < 0.01)
                            needRecompute = true;
                    }

                    if (needRecompute)
                    {
                        //recup ou create référece de la cuttingObject
                        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "SolrozoCamPartManager.PartExportFromCam3D - Réinitialisation de la géométrie [" + partGuid + "]");
                        // Same call as the existing geometry path above: the machinable part is
                        // kept or created for this machine and then drawn again.
                        ret = this.CreateAndPutOnSheetBase(partGuid, partCam3D, toolingGrants, bradavanStartingPoints, actcutRM, mpEnt, out mpId, out partTools, cutMachine.MachineEntity, defautCondition);
                    }
                    else
                    {
                        // The existing part is reused; its machinable part for this machine gives
                        // the id.
                        Wpm.Implement.Manager.IEntity existingPart = SolrozoCamHelper.ToEntity(this.FindMachinablePart(partGuid, this.cm.Id));
                        mpId = existingPart != null ? existingPart.Id32 : -1;
                        ret = true;
                    }
                }
                else
                {
                    // Creation path, used for Create and for an Update that found no reference at
                    // all.
                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "SolrozoCamPartManager.PartExportFromCam3D - Création machineable part [" + partGuid + "]");
                    // Creates a reference named by partGuid for the material, then its machinable
                    // part on this machine; the part is drawn right after.
                    mpEnt = this.CreateNewMachinablePart(partGuid, materialCode, cutMachine.MachineEntity, actcutRM, defautCondition);
                    //dessin de la pièce à plat
                    ret = this.Drafter.DrawPart(this.cbc.Context, mpEnt.Id32, partCam3D, toolingGrants, bradavanStartingPoints, onCreateMachinablePart, out partTools, false);
                    mpEnt.Refresh();
                    mpId = mpEnt.Id32;
                    // After drawing, a Length or Width within 0.01 of zero means nothing
                    // measurable was drawn, so the result becomes false; the created entities are
                    // kept.
                    if (Math.Abs(this.Drafter.Length - 0.0) < 0.01 || Math.Abs(this.Drafter.Width - 0.0) < 0.01)
                    {
                        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Warning, "SolrozoCamPartManager.PartExportFromCam3D - Dimensions nulles pour la pièce [" + partGuid + "]");
                        ret = false;
                    }
                }
            }

            // The SOLROZO_PCE entity is looked up by the id produced by whichever branch ran. When no
            // machinable part was found or created, mpId stays -1.
            Wpm.Implement.Manager.IEntity PIO = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntity(mpId, "SOLROZO_PCE");

            #region Patch MADA-376649
            var version = this.SolrozoCamUtil.Version;
            bool isOldSolrozoVersion = false;
            if (version.Major == 4)
            {
                if (version.Minor == 0)
                {
                    if (version.Build == 3)
                    {
                        if (version.Revision < 2204)
                            isOldSolrozoVersion = true;
                    }
                }
            }
            if (isOldSolrozoVersion)
            {
                // When the Cam3D project has chamfer toolings, the stored PREVIEW_RESULT is copied
                // through a temporary file into the _PREPARATION field, then saved and refreshed
                // before the preview export.
                var Chamfers = partCam3D.Toolings.Parts.Chamfers;
                if (Chamfers != null && Chamfers.Count > 0)
                {
                    //Sauvegarde du preview dans un fichier temporaire
                    string previewFileTemp = Path.GetTempFileName();
                    // The path is passed by ref, so SetFieldValueFromFile reads whatever path this
                    // call leaves in previewFileTemp.
                    PIO.GetFieldValueInFile("PREVIEW_RESULT", ref previewFileTemp);

                    PIO.SetFieldValueFromFile(CLI_PREPARATION, previewFileTemp);
                    PIO.Save();
                    PIO.Refresh();
                }
            }
            #endregion

            // Runs after every branch, even when ret is false. Its own result does not change the
            // return value.
            this.PartExportPreview(previewFile, actcutRM, PIO);

            return ret;
        }

        /// <summary>
        /// Imports a 3D file as one or more pairs of cutting object and remnant part. For each pair
        /// it saves the remnant part, prepares chamfers through the drafter and, on success, writes
        /// the cutting object's preview. It returns true if at least one pair was prepared;
        /// partTools holds the tools from the last PrepareChanfer call.
        /// </summary>
        public bool PartExportFrom3DFile(Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamCuttingMachineManager cuttingMachineManager, string fileName, string partGuid, double partThickness, string previewFile, string materialCodeName, out List<Solrozo.Base.Model.RemoteTool> partTools)
        {
            bool ret = false;
            Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "SolrozoCamPartManager.PartExportFrom3DFile - Export DPR de la pièce [" + partGuid + "]");
            //On récupère toutes les infos nécessaires : CM, défaut condition...
            ResourceManager.ICutMachine cutMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(this.cm.Id));
            partTools = null;
            if (cutMachine == null)
                return ret;
            SolrozoCAM.SolrozoCamMaterialManager materialManager = new SolrozoCAM.SolrozoCamMaterialManager(this.cbc);
            //récup matériau
            Wpm.Implement.Manager.IEntity materialCode = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(materialCodeName, partThickness, true, false));
            if (materialCode == null)
                return ret;
            // The quality entity for the grade name is handed to the import; the export stops with
            // false when none is returned.
            Wpm.Implement.Manager.IEntity quality = materialManager.FindOrCreateQuality(materialCodeName);
            if (quality == null)
                return ret;
            //récup la condition machining part / CM / Matériau
            Wpm.Implement.Manager.IEntity defautCondition = cutMachine.CutMachineInfo.GetDefaultCondition(materialCode);
            if (defautCondition == null)
                return ret;

            // Created only after every lookup above has succeeded. The import returns pairs that
            // the Select rewrites as named tuples, and ?. turns a null result into null.
            ActcutModelManager.IActcutReferenceManager actcutRM = ActcutModelManager.ActcutReferenceManager.Create();
            //CHARGER/ Créer le 3D depuis le fichier
            //retourne une paire de CuttingObject RemnantPart
            IEnumerable<(Wpm.Implement.Manager.IEntity cuttingObject, Wpm.Implement.Manager.IEntity remnantPart)> tupleResult = actcutRM.CreateReferenceFrom3DFile(SolrozoCamHelper.ToContext(this.cbc.Context), partGuid, fileName, quality, cutMachine.MachineEntity, defautCondition)?.Select(t => (t.Item1, t.Item2));

            // A null or empty import result leaves ret false and skips the loop.
            if (tupleResult != null && tupleResult.Count<(Wpm.Implement.Manager.IEntity x, Wpm.Implement.Manager.IEntity y)>() > 0)
            {
                foreach ((Wpm.Implement.Manager.IEntity cuttingObject, Wpm.Implement.Manager.IEntity remnantPart) tuple in tupleResult)
                {
                    Wpm.Implement.Manager.IEntity cuttingObject = tuple.cuttingObject;
                    Wpm.Implement.Manager.IEntity remnantPart = tuple.remnantPart;


                    // The remnant part is saved as a machinable part before chamfer preparation
                    // starts on its cutting object.
                    actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(this.cbc.Context), remnantPart, true);


                    // Each pair gets its own callback; it sets the geometry of the created
                    // machinable part as default.
                    Action<int> afterCreateMachinablePart = this.CreateOnCreateMachinablePartAction(actcutRM);
                    // partTools is overwritten by each call, so after the loop it reflects the
                    // last pair only.
                    if (this.Drafter.PrepareChanfer(this.cbc.Context, cuttingObject.Id32, afterCreateMachinablePart, out partTools))
                    {
                        this.PartExportPreview(previewFile, actcutRM, cuttingObject);
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Unwraps the interface entity and writes its PREVIEW_RESULT to emfFile. It returns false
        /// when the entity is null or has a negative Id.
        /// </summary>
        public bool PartExportPreview(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity resultPart, string emfFile)
        {
            ActcutModelManager.IActcutReferenceManager actcutRM = ActcutModelManager.ActcutReferenceManager.Create();
            Wpm.Implement.Manager.IEntity up = SolrozoCamHelper.ToEntity(resultPart);
            return this.PartExportPreview(emfFile, actcutRM, up);
        }


        /// <param name="cutMachineId">If not specified; actual solrozo cam manager cut machine will be used to found part</param>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindMachinablePart(string partName, long cutMachineId = -1)
        {
            // A cutCachineId of -1 selects cm.Id. The method first looks for a MACHINABLE_PART on
            // that machine with exactly this NAME. If none is found, it falls back to the first
            // part of the machine whose DefaultValue matches partName in upper invariant form, so
            // "abc-1" matches "ABC-1". Both paths return a new Entity wrapper, which may wrap
            // null.
            long machineId = cutMachineId == -1 ? this.cm.Id : cutMachineId;
            Wpm.Implement.Manager.IEntityList list = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntityList("MACHINABLE_PART", Wpm.Schema.Kernel.LogicOperator.And, "_CUT_MACHINE_TYPE", Wpm.Schema.Kernel.ConditionOperator.Equal, machineId, "NAME", Wpm.Schema.Kernel.ConditionOperator.Equal, partName);
            list.Fill(false);
            if (list.Count > 0)
            {
                ActcutModelManager.IActcutReferenceManager actcutRM = ActcutModelManager.ActcutReferenceManager.Create();
                // The matching row is passed as the reference to GetReferenceMachinablePartList,
                // and only the first machinable part it returns is wrapped.
                Wpm.Implement.Manager.IEntity reference = list.First<Wpm.Implement.Manager.IEntity>();
                return new Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam.Entity(actcutRM.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(this.cbc.Context), reference).FirstOrDefault<Wpm.Implement.Manager.IEntity>());
            }
            // Fallback: every machinable part of the machine is loaded, and the names are compared
            // in memory.
            Wpm.Implement.Manager.IEntityList machinablePartList = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntityList("MACHINABLE_PART", "_CUT_MACHINE_TYPE", Wpm.Schema.Kernel.ConditionOperator.Equal, machineId);
            machinablePartList.Fill(false);
            return new Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam.Entity(machinablePartList.FirstOrDefault<Wpm.Implement.Manager.IEntity>(item => item.DefaultValue.ToUpperInvariant() == partName.ToUpperInvariant()));
        }

        /// <summary>
        /// Groups nest parts by Guid. For each group it finds the CUTTING_OBJECT whose
        /// _TO_PRODUCE_REFERENCE is the Guid, copies the first nest part's fields onto it and then
        /// creates or updates the SOLROZO_PCE rows of the whole group. It returns the ids of those
        /// rows. Groups with no cutting object are skipped entirely.
        /// </summary>
        public List<long> PartSendToProduction(List<Solrozo.Base.Model.NestPart> nestParts, string plmUserName, bool validPrep, bool forceCreation)
        {
            List<long> partToProduceRefList = new List<long>();
            // Ids of cutting objects already updated in this call. If groups G1 and G2 both find
            // cutting object 42, G1 updates it and creates rows, while G2 skips both steps but
            // still runs the gap, rotation and preparation steps.
            List<long> partProducedList = new List<long>();

            if (nestParts != null && nestParts.Count > 0)
            {
                // GroupBy keeps the order in which each Guid first appears, so groups are
                // processed in input order.
                foreach (var nestPartsGr in nestParts.GroupBy(np => np.Guid))
                {
                    // The first nest part of the group supplies the cutting object fields and the
                    // Guid for the machinable part lookup.
                    Solrozo.Base.Model.NestPart todoNestPart = nestPartsGr.First();
                    bool createPart = false;
                    Wpm.Implement.Manager.IEntity todoCuttingObject = null;
                    Wpm.Implement.Manager.IEntityList cuttingObjectList = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntityList("CUTTING_OBJECT", "_TO_PRODUCE_REFERENCE", Wpm.Schema.Kernel.ConditionOperator.Equal, todoNestPart.Guid);
                    if (cuttingObjectList != null)
                        cuttingObjectList.Fill(false);
                    if (cuttingObjectList != null && cuttingObjectList.Count > 0)
                    {
                        todoCuttingObject = cuttingObjectList.FirstOrDefault<Wpm.Implement.Manager.IEntity>();
                        if (!partProducedList.Contains(todoCuttingObject.Id))
                        {
                            try
                            {
                                NestPartToMachinablePartUpdate(todoNestPart, todoCuttingObject, this.encoder);
                                todoCuttingObject.Save();
                                partProducedList.Add(todoCuttingObject.Id);
                                createPart = true;
                            }
                            catch (Exception ex)
                            {
                                this.RaiseSolrozoCAMError(ex.Message);
                            }
                        }

                        // Nesting parts are created only when the cutting object update above
                        // succeeded. An exception there is reported through RaiseSolrozoCAMError and
                        // the group is skipped.
                        if (createPart)
                            partToProduceRefList.AddRange(this.CreateNewMachinablePart(nestPartsGr.ToList<Solrozo.Base.Model.NestPart>(), todoCuttingObject, forceCreation));

                        Wpm.Implement.Manager.IEntity machPce = SolrozoCamHelper.ToEntity(this.FindMachinablePart(todoNestPart.Guid, -1L));
                        // The single | runs both updates even when the first reports a change, and
                        // the part is saved once if either changed a value.
                        if (machPce != null && (this.UpdatePartGapParam(todoNestPart, machPce) | this.UpdateAllRotationOptions(todoNestPart, machPce)))
                            machPce.Save();

                        // Every machinable part of the cutting object is saved through the
                        // reference manager, except the one handled above. When machPce is null
                        // the test compares with -1, so every part is saved.
                        if (validPrep)
                        {
                            IEnumerable<Wpm.Implement.Manager.IEntity> list = null;
                            ActcutModelManager.IActcutReferenceManager actcutRM = ActcutModelManager.ActcutReferenceManager.Create();
                            list = actcutRM.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(this.cbc.Context), todoCuttingObject);
                            if (list != null && list.Count<Wpm.Implement.Manager.IEntity>() > 0)
                            {
                                foreach (Wpm.Implement.Manager.IEntity remParts in list)
                                {
                                    if ((machPce != null ? machPce.Id32 : -1) != remParts.Id32)
                                        actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(this.cbc.Context), remParts, true);
                                }
                            }
                        }
                    }
                }
            }
            return partToProduceRefList;
        }

        /// <summary>
        /// Builds or updates the SOLROZO_PCE rows for one Guid group and returns the ids of the
        /// rows filled. A row whose fill throws is reported and left out of the result. The Guid
        /// comes from the first nest part, so the list must not be empty.
        /// </summary>
        private List<long> CreateNewMachinablePart(List<Solrozo.Base.Model.NestPart> bradavanNestPart, Wpm.Implement.Manager.IEntity todoCuttingObject, bool forceCreation)
        {
            List<long> partToProduceRefList = new List<long>();
            Wpm.Implement.Manager.IEntityList nestingPartList = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntityList("SOLROZO_PCE", "_TO_PRODUCE_REFERENCE", Wpm.Schema.Kernel.ConditionOperator.Equal, bradavanNestPart.First().Guid);
            nestingPartList.Fill(false);
            // New SOLROZO_PCE rows are created when none exist for this Guid, or when creation is
            // forced. Otherwise the existing rows are matched to nest parts through
            // NEST_DETAIL_ID.
            if (nestingPartList.Count == 0 || forceCreation)
            {
                foreach (Solrozo.Base.Model.NestPart nestPart in bradavanNestPart)
                {
                    // Each new row is linked to the cutting object before its fields are filled
                    // and saved.
                    Wpm.Implement.Manager.IEntity nestingPart = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.CreateEntity("SOLROZO_PCE");
                    nestingPart.SetFieldValue("_CUTTING_OBJECT", todoCuttingObject.Id);
                    this.FillMachinablePart(partToProduceRefList, nestPart, nestingPart);
                }
            }
            else
            {
                List<int> partsNedId = new List<int>();
                foreach (Wpm.Implement.Manager.IEntity nestedPart in nestingPartList)
                {
                    // Each existing row takes the first nest part with the same NestdetId. For
                    // example, rows 5 and 7 against nest parts 5 and 9 fill row 5 and log an error
                    // for row 7, which stays unchanged.
                    Solrozo.Base.Model.NestPart nestPart = bradavanNestPart.FirstOrDefault<Solrozo.Base.Model.NestPart>(np => np.NestdetId == nestedPart.GetFieldValueAsInt("NEST_DETAIL_ID"));
                    if (nestPart != null)
                    {
                        this.FillMachinablePart(partToProduceRefList, nestPart, nestedPart);
                        partsNedId.Add(nestPart.NestdetId);
                        continue;
                    }
                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Error, string.Format("SolrozoCamPartManager.CreateNewMachinablePart - Erreur: aucune pièce trouvé dans la liste de paramètres pour la pièce nid [{0}] .", nestedPart.GetFieldValueAsInt("NEST_DETAIL_ID")));
                }

                // Nest parts whose NestdetId matched no row produce one error log, but only if at
                // least one row matched. In the example above, 9 is unmatched, so the error is
                // logged; with no row matched nothing is logged here.
                if (partsNedId.Count > 0 && bradavanNestPart.Select<Solrozo.Base.Model.NestPart, int>(np => np.NestdetId).ToList<int>().Except(partsNedId).Any())
                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Error, string.Format("SolrozoCamPartManager.CreateNewMachinablePart - Erreur: problème de mise à jour sur certaines pièces"));
            }
            return partToProduceRefList;
        }

        /// <summary>
        /// Affecte les informations de la pièce au nestingPart civ cuttingObject
        /// </summary>
        private void FillMachinablePart(List<long> partToProduceRefList, Solrozo.Base.Model.NestPart nestPart, Wpm.Implement.Manager.IEntity nestingPart)
        {
            // Copies the text fields and NEST_DETAIL_ID and saves, then sets GUID, QUANTITY,
            // CATALOG_PART and PRIORITY and saves again. The id is added only after the second
            // save. An exception at any step goes to RaiseSolrozoCAMError and the id is not added,
            // even if the first save already ran.
            try
            {
                NestPartToMachinablePartUpdate(nestPart, nestingPart, this.encoder, new int?(nestPart.NestdetId));
                nestingPart.Save();
                nestingPart.SetFieldValue("GUID", nestPart.Guid);
                nestingPart.SetFieldValue("QUANTITY", nestPart.Quantity);
                nestingPart.SetFieldValue("CATALOG_PART", nestPart.IsCatalogPart);
                nestingPart.SetFieldValue("PRIORITY", nestPart.Priority);
                nestingPart.Save();
                partToProduceRefList.Add(nestingPart.Id);
            }
            catch (Exception ex)
            {
                this.RaiseSolrozoCAMError(ex.Message);
            }
        }

        #region NestPart -- Cutting Object/Machinable Part Setter

        /// <summary>
        /// Cutting Object
        /// Affecte les valeur recu d'artcut aux champs correspondant de l'objet.
        /// </summary>
        private static void NestPartToMachinablePartUpdate(Solrozo.Base.Model.NestPart nedPart, Wpm.Implement.Manager.IEntity cuttingObject, Core.Base.Tools.Encoder encoder, int? nestDetailId = default(int?))
        {
            // Writes each text field of the nest part through ToASCII with the given encoder.
            // NEST_DETAIL_ID is written only when a value is passed: FillMachinablePart passes
            // one, while the cutting object updates do not. Any exception is logged and thrown
            // again, so the caller's catch decides whether the item fails.
            try
            {
                cuttingObject.SetFieldValue("CONTRACT_ANCHOR", (object)nedPart.ContractName.ToASCII(encoder));
                cuttingObject.SetFieldValue("COMMENT1", (object)nedPart.Comment1.ToASCII(encoder));
                cuttingObject.SetFieldValue("COMMENT2", (object)nedPart.Comment2.ToASCII(encoder));
                cuttingObject.SetFieldValue("CUSTOMER_NAME", (object)nedPart.CustomerName.ToASCII(encoder));
                cuttingObject.SetFieldValue("PROJECT_COMMENT1", (object)nedPart.ProjectComment1.ToASCII(encoder));
                cuttingObject.SetFieldValue("PROJECT_SOURCE", (object)nedPart.ProjectSource.ToASCII(encoder));
                cuttingObject.SetFieldValue("PART_SOURCE", (object)nedPart.PartSource.ToASCII(encoder));
                cuttingObject.SetFieldValue("PROJECT_DESC", (object)nedPart.ProjectDescription.ToASCII(encoder));
                cuttingObject.SetFieldValue("DRAWING_NAME", (object)nedPart.DrawingName.ToASCII(encoder));
                cuttingObject.SetFieldValue("COMMENT3", (object)nedPart.Comment3.ToASCII(encoder));
                cuttingObject.SetFieldValue("COMMENT4", (object)nedPart.Comment4.ToASCII(encoder));
                cuttingObject.SetFieldValue("PROJECT_COMMENT2", (object)nedPart.ProjectComment2.ToASCII(encoder));
                cuttingObject.SetFieldValue("PROJECT_COMMENT3", (object)nedPart.ProjectComment3.ToASCII(encoder));
                cuttingObject.SetFieldValue("ASSEM_NAME", (object)nedPart.AssemblyName.ToASCII(encoder));
                cuttingObject.SetFieldValue("PART_NAME", (object)nedPart.PartName.ToASCII(encoder));
                cuttingObject.SetFieldValue("PHASE_NAME", (object)nedPart.PhaseName.ToASCII(encoder));
                cuttingObject.SetFieldValue("REFER_NAME", (object)nedPart.JobName.ToASCII(encoder));
                cuttingObject.SetFieldValue("PREP_DEGREE", (object)nedPart.PreparationDegree.ToASCII(encoder));
                cuttingObject.SetFieldValue("EXEC_CLASS", (object)nedPart.ExecutionClass.ToASCII(encoder));
                cuttingObject.SetFieldValue("MATERIAL_NAME", (object)nedPart.MaterialName.ToASCII(encoder));
                cuttingObject.SetFieldValue("DESCRIPTION", (object)nedPart.Description.ToASCII(encoder));
                cuttingObject.SetFieldValue("TREATMENT_NAME", (object)nedPart.TreatmentName.ToASCII(encoder));
                cuttingObject.SetFieldValue("FINISH_NAME", (object)nedPart.FinishName.ToASCII(encoder));
                cuttingObject.SetFieldValue("CONTRACT_DESC", (object)nedPart.ContractDescription.ToASCII(encoder));
                cuttingObject.SetFieldValue("PROJECT_NAME", (object)nedPart.ProjectName.ToASCII(encoder));
                cuttingObject.SetFieldValue("TOOL_NAME", (object)nedPart.ToolNameList.ToASCII(encoder));
                // Leaving the argument null keeps whatever NEST_DETAIL_ID the entity already
                // holds.
                if (nestDetailId.HasValue)
                    cuttingObject.SetFieldValue("NEST_DETAIL_ID", (object)nestDetailId);
                cuttingObject.SetFieldValue("UNIT_LENGTH", (object)nedPart.LengthUnit.ToASCII(encoder));
                cuttingObject.SetFieldValue("UNIT_WIDTH", (object)nedPart.WidthUnit.ToASCII(encoder));
            }
            catch (Exception ex)
            {
                Core.Base.Log.WriteLog(ex, "SolrozoCamPartManager.NestPartToCuttingObjectUpdate - Update cutting object from NestPart");
                throw ex;
            }
        }

        /// <summary>
        /// Machinable part
        /// Affecte les valeurs des options de rotation
        /// </summary>
        private bool UpdateAllRotationOptions(Solrozo.Base.Model.NestPart nedPart, Wpm.Implement.Manager.IEntity machPce)
        {
            // ASYMM becomes true when symmetry on X or on Y is allowed. update starts false and is
            // never set, so the result depends only on the two UpdateEntityValue calls below.
            bool update = false;
            //options de rotation
            bool asym = nedPart.AllowSymX || nedPart.AllowSymY;
            // The rotation flags are checked in priority order: AllowAnyRotation, then
            // AllowRotation90, then AllowSymXY. When none of them is set, None is used.
            Solrozo.Base.Enums.RotationAuthorization rAuth = Solrozo.Base.Enums.RotationAuthorization.None;
            if (nedPart.AllowAnyRotation)
                rAuth = Solrozo.Base.Enums.RotationAuthorization.Any;
            else if (nedPart.AllowRotation90)
                rAuth = Solrozo.Base.Enums.RotationAuthorization.None;
            else if (nedPart.AllowSymXY)
                rAuth = Solrozo.Base.Enums.RotationAuthorization.Half;
            // The single | runs both writes, and the result is true if either reported a change.
            // The enum's int value is stored through the long overload.
            return update | SolrozoCAM.SolrozoCamBase.UpdateEntityValue<long>(machPce, "ORIENTATION_OPTIONS", (int)rAuth) | SolrozoCAM.SolrozoCamBase.UpdateEntityValue<bool>(machPce, "ASYMM", asym);
        }

        /// <summary>
        /// Machinable part
        /// Affecte les valeurs des options de gap
        /// </summary>
        private bool UpdatePartGapParam(Solrozo.Base.Model.NestPart nedPart, Wpm.Implement.Manager.IEntity machPce)
        {
            // Each UpdateEntityValue result is taken as a changed flag, and |= keeps all four
            // calls running. For example, with GapTop going from 5 to 8 and the other gaps
            // unchanged, update is true and GAP_TYPE is also written.
            bool update = false;
            update |= SolrozoCAM.SolrozoCamBase.UpdateEntityValue<double>(machPce, "GAP_TOP", nedPart.GapTop);
            update |= SolrozoCAM.SolrozoCamBase.UpdateEntityValue<double>(machPce, "GAP_LEFT", nedPart.GapLeft);
            update |= SolrozoCAM.SolrozoCamBase.UpdateEntityValue<double>(machPce, "GAP_RIGHT", nedPart.GapRight);
            update |= SolrozoCAM.SolrozoCamBase.UpdateEntityValue<double>(machPce, "GAP_BOTTOM", nedPart.GapBottom);
            // GAP_TYPE is set to true as soon as any of the four gaps changed, or when the
            // requested gap type is 2; otherwise the stored flag is kept. Its own change is also
            // folded into the returned flag.
            if (update || nedPart.GapType == 2)
                update |= SolrozoCAM.SolrozoCamBase.UpdateEntityValue<bool>(machPce, "GAP_TYPE", true);
            return update;
        }
        #endregion

        /// <summary>
        /// Deletes each Guid with the MachinablePart step, filtered to parts on this machine, and
        /// &amp;= folds each result into ret. A null or empty list returns true.
        /// </summary>
        public bool PartRemoveListFromProduction(List<Solrozo.Base.Model.NestPart> nestParts)
        {
            bool ret = true;
            if (nestParts != null && nestParts.Count > 0)
                nestParts.ForEach(part => ret &= this.DeleteMachinablePart(part.Guid, Enums.SolrozoCam.PartStep.MachinablePart, true));
            return ret;
        }

        /// <summary>
        /// For each nest part it finds the first _CUTTING_OBJECT whose _TO_PRODUCE_REFERENCE is its
        /// Guid and updates its quantity. A missing row or a failed update makes the total false,
        /// but the loop goes on. A null or empty list returns true.
        /// </summary>
        public bool PartUpdateItemList(List<Solrozo.Base.Model.NestPart> nestParts)
        {
            bool retTotal = true;
            if (nestParts != null && nestParts.Count > 0)
            {
                foreach (Solrozo.Base.Model.NestPart nedPart in nestParts)
                {
                    Wpm.Implement.Manager.IEntityList list = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntityList("_CUTTING_OBJECT", "_TO_PRODUCE_REFERENCE", Wpm.Schema.Kernel.ConditionOperator.Equal, nedPart.Guid);
                    list.Fill(false);
                    Wpm.Implement.Manager.IEntity cuttingObject = list.FirstOrDefault<Wpm.Implement.Manager.IEntity>();
                    if (cuttingObject == null)
                    {
                        retTotal = false;
                        continue;
                    }
                    retTotal &= this.UpdateCuttingObjectQuantity(cuttingObject, nedPart);
                }
            }
            return retTotal;
        }

        /// <summary>
        /// Copies the nest part fields, adjusts QUANTITY, saves, and then reports whether the
        /// stored quantity equals the requested one. Any exception is reported with the part name
        /// and gives false.
        /// </summary>
        private bool UpdateCuttingObjectQuantity(Wpm.Implement.Manager.IEntity cuttingObject, Solrozo.Base.Model.NestPart nedPart)
        {
            bool ret;
            try
            {
                NestPartToMachinablePartUpdate(nedPart, cuttingObject, this.encoder);
                int quantity = cuttingObject.GetFieldValueAsInt("QUANTITY");
                int nestedQty = cuttingObject.GetFieldValueAsInt("NESTED_QTY");
                // A larger quantity is always taken. A smaller one is taken only if the quantity
                // still to nest fits within it. For example, with QUANTITY 10 and NESTED_QTY 4, a
                // new value of 8 is taken because 10 - 4 = 6 <= 8, while a new value of 5 is
                // refused, so the method returns false.
                if (quantity < nedPart.Quantity || (quantity > nedPart.Quantity && quantity - nestedQty <= nedPart.Quantity))
                    cuttingObject.SetFieldValue("QUANTITY", nedPart.Quantity);
                cuttingObject.Save();
                ret = cuttingObject.GetFieldValueAsInt("QUANTITY") == nedPart.Quantity;
            }
            catch (Exception ex)
            {
                this.RaiseSolrozoCAMError(nedPart.PartName + " : " + ex.Message);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Collects the ids of the NESTED_PART rows whose _TO_PRODUCE_REFERENCE matches each Guid.
        /// Distinct means a repeated Guid is queried only once, so its ids are not added twice.
        /// </summary>
        public List<long> GetListFromNestPart(List<Solrozo.Base.Model.NestPart> nestParts)
        {
            List<long> partList = new List<long>();
            if (nestParts != null && nestParts.Count > 0)
            {
                foreach (string partGuid in (from part in nestParts select part.Guid).Distinct())
                {
                    Wpm.Implement.Manager.IEntityList nestedPartList = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntityList("NESTED_PART", "_TO_PRODUCE_REFERENCE", Wpm.Schema.Kernel.ConditionOperator.Equal, partGuid);
                    nestedPartList.Fill(false);
                    foreach (Wpm.Implement.Manager.IEntity pcePart in nestedPartList)
                    {
                        if (pcePart != null)
                            partList.Add(pcePart.Id);
                    }
                }
            }
            return partList;
        }

        /// <summary>
        /// Each value is used as an entity id to load a CUTTING_OBJECT. Ids with no row are
        /// skipped, so the result can be shorter than the input.
        /// </summary>
        internal List<Wpm.Implement.Manager.IEntity> GetEntityListFromGuid(List<long> partToProduceRefList)
        {
            List<Wpm.Implement.Manager.IEntity> ret = new List<Wpm.Implement.Manager.IEntity>();
            if (partToProduceRefList != null && partToProduceRefList.Count > 0)
            {
                foreach (long guid in partToProduceRefList)
                {
                    Wpm.Implement.Manager.IEntity e = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntity(guid, "CUTTING_OBJECT");
                    if (e != null)
                        ret.Add(e);
                }
            }
            return ret;
        }

        /// <summary>
        /// Deletes every step for each Guid, with no machine filter. There is no null check here,
        /// so the list must not be null.
        /// </summary>
        public bool PartRemoveList(System.Collections.Generic.List<string> partGuidList)
        {
            bool ret = true;
            foreach (string guid in partGuidList)
                ret &= this.DeleteMachinablePart(guid, Enums.SolrozoCam.PartStep.All, false);
            return ret;
        }

        /// <summary>
        /// Same as DeleteMachinablePart with every step and no machine filter.
        /// </summary>
        public bool DeleteMachinablePartBase(string partName)
        {
            return DeleteMachinablePart(partName, Enums.SolrozoCam.PartStep.All, false);
        }

        /// <summary>
        /// For each MACHINABLE_PART named partName, optionally only those on this machine, it
        /// builds four lists of related rows, fills those selected by partStep and deletes them in
        /// one transaction per part. It returns true once the loop ends.
        /// </summary>
        public bool DeleteMachinablePart(string partName, Enums.SolrozoCam.PartStep partStep = Enums.SolrozoCam.PartStep.All, bool filterOnWS = false)
        {
            Wpm.Implement.Manager.IEntityList partToDelList = null;
            Wpm.Implement.Manager.IEntityList partToDelList2 = null;
            Wpm.Implement.Manager.IEntityList partToDelList3 = null;
            Wpm.Implement.Manager.IEntityList partToDelList4 = null;
            Wpm.Implement.Manager.IEntityList machinablePartList = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntityList("MACHINABLE_PART", "NAME", Wpm.Schema.Kernel.ConditionOperator.Equal, partName);
            machinablePartList.Fill(false);
            foreach (Wpm.Implement.Manager.IEntity part in machinablePartList)
            {
                // A part is skipped only when filterOnWS is set and the CUT_MACHINE_TYPE id of its
                // implemented entity differs from cm.Id. A null entity or field gives a null id,
                // which never equals cm.Id, so such parts are skipped under the filter.
                if (!(!filterOnWS || part.ImplementedEntity?.GetFieldValueAsEntity("CUT_MACHINE_TYPE")?.Id == this.cm.Id))
                    continue;
                // This query depends only on partName, not on the current part, so every iteration
                // selects the same _CUTTING_OBJECT rows.
                partToDelList = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntityList("_CUTTING_OBJECT", "NAME", Wpm.Schema.Kernel.ConditionOperator.Equal, partName);
                // Each list is filled only when its step flag is part of partStep. PartStep.All is
                // expected to cover ToProduce, MachinablePart and Reference together.
                if ((partStep & Enums.SolrozoCam.PartStep.ToProduce) == Enums.SolrozoCam.PartStep.ToProduce)
                    partToDelList.Fill(false);
                // The REMNANT_PART and SOLROZO_PCE rows are found through the id of the current
                // part's implemented entity.
                partToDelList2 = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntityList("REMNANT_PART", "_CUTTING_OBJECT", Wpm.Schema.Kernel.ConditionOperator.Equal, part.ImplementedEntityId);
                partToDelList4 = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntityList("SOLROZO_PCE", "_CUTTING_OBJECT", Wpm.Schema.Kernel.ConditionOperator.Equal, part.ImplementedEntityId);
                if ((partStep & Enums.SolrozoCam.PartStep.MachinablePart) == Enums.SolrozoCam.PartStep.MachinablePart)
                {
                    partToDelList2.Fill(false);
                    partToDelList4.Fill(false);
                }
                // The NESTED_PART rows are matched on the value of the part's NESTED_PART field.
                partToDelList3 = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntityList("NESTED_PART", "_CUTTING_OBJECT", Wpm.Schema.Kernel.ConditionOperator.Equal, part.GetFieldValue("NESTED_PART"));
                if ((partStep & Enums.SolrozoCam.PartStep.Reference) == Enums.SolrozoCam.PartStep.Reference)
                    partToDelList3.Fill(false);
                // Within each transaction the rows are deleted in this order: remnant parts,
                // cutting objects, SOLROZO_PCE rows, then nested parts.
                Wpm.Implement.Manager.Transaction tr = (Wpm.Implement.Manager.Transaction)SolrozoCamHelper.ToContext(this.cbc.Context).CreateTransaction();
                foreach (Wpm.Implement.Manager.IEntity partToDel in partToDelList2)
                    tr.DeleteEntity(partToDel);
                foreach (Wpm.Implement.Manager.IEntity partToDel in partToDelList)
                    tr.DeleteEntity(partToDel);
                foreach (Wpm.Implement.Manager.IEntity partToDel in partToDelList4)
                    tr.DeleteEntity(partToDel);
                foreach (Wpm.Implement.Manager.IEntity partToDel in partToDelList3)
                    tr.DeleteEntity(partToDel);
                tr.Save();
            }
            return true;
        }

        /// <summary>
        /// Returns null, not an empty dictionary, when the array is null or empty or when no part
        /// yields tools. Only parts with a positive Id32 are asked for tools. A Guid that appears
        /// twice in the array merges its tools into the same entry, so their quantities add up.
        /// </summary>
        public Dictionary<string, List<Solrozo.Base.Model.RemoteTool>> GetPartListTools(string[] partGuidList)
        {
            Dictionary<string, List<Solrozo.Base.Model.RemoteTool>> ret = null;
            if (partGuidList != null && partGuidList.Count<string>() > 0)
            {
                for (int i = 0; i < partGuidList.Length; i++)
                {
                    string partGuid = partGuidList[i];
                    Wpm.Implement.Manager.IEntity part = SolrozoCamHelper.ToEntity(this.FindMachinablePart(partGuid));
                    if (part != null && part.Id32 > 0)
                    {
                        List<Solrozo.Base.Model.RemoteTool> partTools = this.Drafter.GetPartListTools(this.cbc.Context, part.Id32);
                        if (partTools != null && partTools.Count > 0)
                        {
                            //init
                            if (ret == null)
                                ret = new Dictionary<string, List<Solrozo.Base.Model.RemoteTool>>();
                            foreach (Solrozo.Base.Model.RemoteTool toolSource in partTools)
                            {
                                if (!ret.ContainsKey(partGuid))
                                    ret.Add(partGuid, new List<Solrozo.Base.Model.RemoteTool>());
                                // The first occurrence of a tool code takes its quantity from the
                                // source. Each further occurrence adds its own quantity. For
                                // example, codes A(qty 2), A(qty 1), B(qty 1) give A = 3 and B = 1.
                                var tool = ret[partGuid].Where<Solrozo.Base.Model.RemoteTool>(toolTarget => toolTarget.Code == toolSource.Code).FirstOrDefault<Solrozo.Base.Model.RemoteTool>();
                                if (tool == null)
                                {
                                    tool = new Solrozo.Base.Model.RemoteTool()
                                    {
                                        Code = toolSource.Code,
                                        Libelle = toolSource.Libelle,
                                        Qty = toolSource.Qty
                                    };
                                    ret[partGuid].Add(tool);
                                }
                                else
                                    tool.Qty += toolSource.Qty;
                            }
                        }
                    }
                }
            }
            return ret;
        }

        public bool CheckCustomFields(bool fixError)
        {
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context = this.cbc.Context;
            // The same field list is applied to both entity types.
            List<Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamCustomField> bradavanCustomField = this.CreateCustomFieldsList();
            // The _CUTTING_OBJECT fields are created only when the _MACHINABLE_PART fields
            // succeed. Their own result is the return value.
            if (this.CreateCustomFields(context, "_MACHINABLE_PART", bradavanCustomField, fixError))
            {
                return this.CreateCustomFields(context, "_CUTTING_OBJECT", bradavanCustomField, fixError);
            }
            return false;
        }

        /// <param name="offcutGuid">Outcut guid</param>
        /// <param name="angle">Angle de la rotation</param>
        public bool RotateOffcut(string offcutGuid, double angle)
        {
            // Looks up the offcut by Guid through a new stock manager and has the drafter rotate
            // it by angle. It returns false when no offcut is found.
            bool resultRotation = false;
            SolrozoCAM.SolrozoCamStockManager stockManager = new SolrozoCAM.SolrozoCamStockManager(this.cbc);
            var offcutEnty = SolrozoCamHelper.ToEntity(stockManager.GetSolrozoCamOffcutEntity(offcutGuid));
            if (offcutEnty != null)
            {
                resultRotation = this.Drafter.RotateOffcut(this.cbc.Context, offcutEnty.Id32, angle);
            }
            return resultRotation;
        }

        /// <summary>
        /// For each nest part, marks the machinable part found by its Guid on this machine as
        /// Complete and saves it. Parts that are not found are skipped, and the method always
        /// returns true.
        /// </summary>
        public bool DoAutomaticMachining(List<Solrozo.Base.Model.NestPart> nestParts)
        {
            bool ret = true;
            if (nestParts != null && nestParts.Count > 0)
            {
                foreach (Solrozo.Base.Model.NestPart nestPart in nestParts)
                {
                    Wpm.Implement.Manager.IEntity cuttingObject = SolrozoCamHelper.ToEntity(this.FindMachinablePart(nestPart.Guid, -1L));
                    if (cuttingObject != null)
                    {
                        cuttingObject.Complete = true;
                        cuttingObject.Save();
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// With a face, it creates the offcut entity for the Guid and material and draws it,
        /// passing offcutExists as the redraw flag. Without a face it only loads the existing
        /// offcut, and ret stays false. It then deletes previewFile and, if a SOLROZO_ASSE_NIO row
        /// exists, has the nesting manager export from the Guid. It returns only the draw result.
        /// </summary>
        public bool OffcutExportFromFace3D(Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamCuttingMachineManager cuttingMachineManager, bool offcutExists, Core.Cad.Geometry.Geometry3D.Face3D face, string offcutGuid, string previewFile, string materialCodeName, double thickness)
        {
            bool ret = false;

            //On récupère toutes les infos nécessaires : CM, défaut condition...
            SolrozoCAM.SolrozoCamMaterialManager materialManager = new SolrozoCAM.SolrozoCamMaterialManager(this.cbc);
            ResourceManager.ICutMachine cutMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(this.cm.Id));
            if (cutMachine == null)
                return ret;
            //récup matériau
            Wpm.Implement.Manager.IEntity materialCode = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(materialCodeName, thickness, true, false));
            if (materialCode == null)
                return ret;
            //récup la condition machining part / CM / Matériau
            Wpm.Implement.Manager.IEntity defautCondition = cutMachine.CutMachineInfo.GetDefaultCondition(materialCode);
            Wpm.Implement.Manager.IEntity offcutEnty = null;
            //on crée ou on charge un Offcut
            SolrozoCAM.SolrozoCamStockManager stockManager = new SolrozoCAM.SolrozoCamStockManager(this.cbc);
            if (face != null)
            {
                Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity entityMaterial = new Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam.Entity(materialCode);
                offcutEnty = SolrozoCamHelper.ToEntity(stockManager.CreateSolrozoCamOffcutEntity(offcutGuid, entityMaterial));
                bool redrawn = offcutExists;
                //dessiner le offcut via le drafter
                ret = this.Drafter.DrawOffcut(this.cbc.Context, offcutEnty.Id32, face, redrawn);
                offcutEnty.Refresh();
            }
            else
                offcutEnty = SolrozoCamHelper.ToEntity(stockManager.GetSolrozoCamOffcutEntity(offcutGuid));

            if (offcutEnty != null)
            {
                //donne le preview tu depui la db 
                Wpm.Implement.Manager.IEntity offcutStockSheetLibrary = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntity(offcutEnty.Id, "SOLROZO_ASSE_NIO");
                // The old preview is deleted before the export, so a failed lookup leaves no file
                // at previewFile.
                if (File.Exists(previewFile))
                    File.Delete(previewFile);
                if (offcutStockSheetLibrary != null && offcutStockSheetLibrary.Id >= 0)
                {
                    SolrozoCAM.SolrozoCamNestingManager nestingManager = new SolrozoCAM.SolrozoCamNestingManager(this.cbc);
                    nestingManager.ExportOffcutDprAndPreviewFromGuid(offcutGuid);
                }
            }
            return ret;
        }

        private bool CreateAndPutOnSheetBase(string partGuid, Core.Cad.Cam3D.Cam3D partCam3D, Solrozo.Base.Interfaces.SolrozoCamDrafterToolingGrants toolingGrants, List<Core.Base.StartingPoint> bradavanStartingPoints, ActcutModelManager.IActcutReferenceManager actcutRM, Wpm.Implement.Manager.IEntity mpEnt, out long resultId, out List<Solrozo.Base.Model.RemoteTool> resultTools, Wpm.Implement.Manager.IEntity cutMachineEnt, Wpm.Implement.Manager.IEntity defautCondition)
        {
            // Ensures the reference has a machinable part for this machine, then redraws it. When
            // the Cam3D has chamfers, the part's geometry is reset first, and drawing is skipped
            // if no part is found. ret starts true and changes only through DrawPart. resultId is
            // the machinable part id, or -1 when none was obtained.
            bool ret = true;
            resultTools = null;
            int cuttingObjectId = this.RetrieveOrCreateMachinablePart(actcutRM, mpEnt, cutMachineEnt, defautCondition);
            if (cuttingObjectId > 0)
            {
                bool skipDrawing = false;
                var chamfers = partCam3D.Toolings.Parts.Chamfers;
                if (chamfers != null && chamfers.Count > 0)
                {
                    // This lookup uses partGuid and cm.Id, not the id returned above; it decides
                    // whether the geometry can be reset.
                    Wpm.Implement.Manager.IEntity machinablePart = SolrozoCamHelper.ToEntity(this.FindMachinablePart(partGuid, -1L));
                    if (machinablePart != null)
                        actcutRM.InitMachinablePartGeometry(SolrozoCamHelper.ToContext(this.cbc.Context), machinablePart);
                    else
                        skipDrawing = true;
                }
                if (!skipDrawing)
                {
                    System.Action<int> onCreateMachinablePart = this.CreateOnCreateMachinablePartAction(actcutRM);
                    ret &= this.Drafter.DrawPart(this.cbc.Context, cuttingObjectId, partCam3D, toolingGrants, bradavanStartingPoints, onCreateMachinablePart, out resultTools, true);
                }
            }
            resultId = cuttingObjectId;

            return ret;
        }

        /// <summary>
        /// Goes through the reference's machinable parts. Those on another machine are deleted,
        /// each in its own transaction, with errors ignored. Those on this machine are kept, and
        /// the last one wins. If none matches, a part is created, saved and recorded as the
        /// reference's default machine. For example, with parts on machines 3 and 5 and current
        /// machine 5, the part on 3 is deleted and the part on 5 is returned.
        /// </summary>
        private int RetrieveOrCreateMachinablePart(ActcutModelManager.IActcutReferenceManager actcutRM, Wpm.Implement.Manager.IEntity referenceEnt, Wpm.Implement.Manager.IEntity cutMachineEnt, Wpm.Implement.Manager.IEntity defautCondition)
        {
            Wpm.Implement.Manager.IEntity machinablePart = null;
            bool found = false;
            IEnumerable<Wpm.Implement.Manager.IEntity> machinableParts = actcutRM.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(this.cbc.Context), referenceEnt);
            if (machinableParts.Count<Wpm.Implement.Manager.IEntity>() > 0)
            {
                foreach (Wpm.Implement.Manager.IEntity existingPart in machinableParts)
                {
                    if (existingPart.GetFieldValueAsLong(CLI_CUT_MACHINE_TYPE) != cutMachineEnt.Id32)
                    {
                        //les machinable parts des autres machines sont supprimées
                        try
                        {
                            Wpm.Implement.Manager.ITransaction transaction = SolrozoCamHelper.ToContext(this.cbc.Context).CreateTransaction();
                            transaction.DeleteEntity(existingPart);
                            transaction.Save();
                        }
                        catch
                        {
                        }
                        continue;
                    }
                    found = true;
                    machinablePart = existingPart;
                }
            }
            if (!found)
            {
                machinablePart = actcutRM.CreateMachinablePart(SolrozoCamHelper.ToContext(this.cbc.Context), referenceEnt, cutMachineEnt, defautCondition, referenceEnt.DefaultValue, 0.0, false);
                actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(this.cbc.Context), machinablePart, true);
                referenceEnt.SetFieldValue(CLI_DEFAULT_CUT_MACHINE_TYPE, cutMachineEnt);
                referenceEnt.Save();
            }
            // Returns -1 when no machinable part was found or created, which makes
            // CreateAndPutOnSheetBase skip drawing.
            return machinablePart == null ? -1 : machinablePart.Id32;
        }

        private Wpm.Implement.Manager.IEntity CreateNewMachinablePart(string partGuid, Wpm.Implement.Manager.IEntity materialCode, Wpm.Implement.Manager.IEntity cutMachineEnt, ActcutModelManager.IActcutReferenceManager actcutRM, Wpm.Implement.Manager.IEntity defautCondition)
        {
            // Creates a reference named by partGuid for the material, records the machine as its
            // default and saves it. It then creates the machinable part with partGuid as its name
            // and refreshes it; drawing follows in PartExportFromCam3D.
            Wpm.Implement.Manager.IEntity referenceEnt = actcutRM.CreateReference(SolrozoCamHelper.ToContext(this.cbc.Context), partGuid, materialCode);
            referenceEnt.SetFieldValue(CLI_DEFAULT_CUT_MACHINE_TYPE, cutMachineEnt);
            referenceEnt.Save();
            Wpm.Implement.Manager.IEntity machinablePart = actcutRM.CreateMachinablePart(SolrozoCamHelper.ToContext(this.cbc.Context), referenceEnt, cutMachineEnt, defautCondition, partGuid, 0.0, false);
            machinablePart.Refresh();
            return machinablePart;
        }

        private Wpm.Implement.Manager.IEntity FindReference(string partName, long materialId)
        {
            // With a non-negative id, MACHINABLE_PART rows are filtered on _CUT_MACHINE_TYPE equal
            // to that id and on NAME. With a negative id only NAME is used. The method returns the
            // first row, or null.
            Wpm.Implement.Manager.IEntityList list;
            if (materialId >= 0)
                list = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntityList("MACHINABLE_PART", Wpm.Schema.Kernel.LogicOperator.And, "_CUT_MACHINE_TYPE", Wpm.Schema.Kernel.ConditionOperator.Equal, materialId, "NAME", Wpm.Schema.Kernel.ConditionOperator.Equal, partName);
            else
                list = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntityList("MACHINABLE_PART", "NAME", Wpm.Schema.Kernel.ConditionOperator.Equal, partName);
            list.Fill(false);
            if (list.Count == 0)
                return null;
            return list[0];
        }

        private bool PartExportPreview(string previewFile, ActcutModelManager.IActcutReferenceManager actcutRM, Wpm.Implement.Manager.IEntity part)
        {
            // Deletes any existing previewFile first, then writes the part's PREVIEW_RESULT field
            // to that path. It returns false for a null part or a negative Id, in which case no
            // new file is written.
            bool ret = false;
            if (File.Exists(previewFile))
                File.Delete(previewFile);
            if (part != null && part.Id >= 0)
            {
                part.GetFieldValueInFile("PREVIEW_RESULT", ref previewFile);
                ret = true;
            }
            return ret;
        }

        private System.Action<int> CreateOnCreateMachinablePartAction(ActcutModelManager.IActcutReferenceManager actcutRM)
        {
            // The returned callback captures actcutRM and this. The drafter calls it with a
            // machinable part id, and it loads that MACHINABLE_PART and sets its geometry as
            // default.
            return new System.Action<int>(solrozoPceId =>
            {
                Wpm.Implement.Manager.IEntity mpCutMachEnt = null;
                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, string.Format("SolrozoCamPartManager.CreateAndPutOnSheetBase - Action update machining part geométrie for CM ({0}) - Process if CM is not null..", solrozoPceId));
                {
                    mpCutMachEnt = SolrozoCamHelper.ToContext(this.cbc.Context).EntityManager.GetEntity(solrozoPceId, "MACHINABLE_PART");
                    actcutRM.SetMachinablePartGeometryAsDefault(SolrozoCamHelper.ToContext(this.cbc.Context), mpCutMachEnt, false, false);
                }
            });
        }

        private List<Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamCustomField> CreateCustomFieldsList()
        {
            // Defines the read-only standard fields whose names match those written by
            // NestPartToMachinablePartUpdate. All are strings except NEST_DETAIL_ID, an integer,
            // and the two unit fields also take UnitConverter.sLibUnit() as their last argument. A
            // field added there needs a matching entry here.
            return new List<Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamCustomField>() {
                new SolrozoCAM.SolrozoCamCustomField("CONTRACT_ANCHOR", "Ancrage de commande", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("COMMENT1", "Commentaire1", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("COMMENT2", "Commentaire2", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("CUSTOMER_NAME", "Nom du client", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("PROJECT_COMMENT1", "Commentaire projet 1", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("PROJECT_SOURCE", "Origine du projet", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("PART_SOURCE", "Origine de la pièce", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("PROJECT_DESC", "Descriptif projet", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("DRAWING_NAME", "Nom du dessin", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("COMMENT3", "Commentaire3", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("COMMENT4", "Commentaire4", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("PROJECT_COMMENT2", "Commentaire2 projet", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("PROJECT_COMMENT3", "Commentaire3 projet", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("ASSEM_NAME", "Nom de la tâche d'assemblage", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("PART_NAME", "Nom de la tâche pièce", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("PHASE_NAME", "Phase", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("REFER_NAME", "Division", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("PREP_DEGREE", "Degré de préparation", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("EXEC_CLASS", "Classe d'exécution", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("MATERIAL_NAME", "Nom du matériau", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("DESCRIPTION", "Description", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("TREATMENT_NAME", "Traitement", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("FINISH_NAME", "Finition", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("CONTRACT_DESC", "Description de la commande", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("PROJECT_NAME", "Code projet", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("UNIT_LENGTH", "Unité utilisateur pour la longueur", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, UnitConverter.sLibUnit()),
                new SolrozoCAM.SolrozoCamCustomField("UNIT_WIDTH", "Unité utilisateur pour la largeur", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, UnitConverter.sLibUnit()),
                new SolrozoCAM.SolrozoCamCustomField("TOOL_NAME", "Outils", Enums.SolrozoCam.FieldDescriptionType.STRING, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null),
                new SolrozoCAM.SolrozoCamCustomField("NEST_DETAIL_ID", "Identifiant Artcut", Enums.SolrozoCam.FieldDescriptionType.INTEGER, Enums.SolrozoCam.FieldDescriptionEditableType.ReadOnly, Enums.SolrozoCam.FieldDescriptionVisibilityType.Standard, null)
            };
        }
        #endregion
    }
}
