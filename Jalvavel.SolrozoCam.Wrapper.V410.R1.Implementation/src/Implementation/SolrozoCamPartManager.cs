/*
 * Manages part and offcut data in the CAM entity database for one cutting machine: it imports part
 * geometry from a Cam3D model or a 3D file into reference and machinable part entities, draws them
 * through the drafter, and writes a preview file. It also sends nested parts to production by
 * writing their values onto piece definitions and multicut file descriptions, and it updates
 * quantities, deletes parts step by step, gathers tool lists and exports offcuts. Almost every
 * member reads the shared context and cutting machine, so both must be set before use. The drafter
 * and the util are built lazily on first access and then reused. The AutoLaunchMachining callback
 * is created here and handed to the drafter's drawing calls.
 */
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Solrozo.BaseUI.ErrorMessage;
using Solrozo.NetKernel;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using static Jalvavel.Solrozo.Base.SolrozoCamConstants;
using static Jalvavel.Solrozo.Base.SolrozoCamConstants.Drafter;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using static ValvoNia.Base.Parameters;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using ICutMachine = Actcut.ResourceManager.ICutMachine;
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;



namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    /// <summary>
    /// class implements ISolrozoCamPartManager
    /// for manage parts
    /// </summary>
    public partial class SolrozoCamPartManager : SolrozoCamBase, ISolrozoCamPartManager
    {
        #region Properties
        /// <summary>
        /// Names passed to the entity manager. _REFERENCE, _MACHINABLE_PART and
        /// _TO_PRODUCE_REFERENCE serve as table names in queries. The others serve as field names
        /// in conditions and field writes, such as _CUT_MACHINE_TYPE, _NESTED_REFERENCE, _NAME and
        /// _SHEET.
        /// </summary>
        private const string fieldReference = "_REFERENCE";
        private const string fieldName = "_NAME";
        private const string fieldDefaultCutMachineType = "_DEFAULT_CUT_MACHINE_TYPE";
        private const string fieldMaterial = "_MATERIAL";
        private const string fieldMachinablePrt = "_MACHINABLE_PART";
        private const string fieldCutMachineType = "_CUT_MACHINE_TYPE";
        private const string fieldToProduceRef = "_TO_PRODUCE_REFERENCE";
        private const string fieldPreparation = "_PREPARATION";
        private const string fieldNestedReference = "_NESTED_REFERENCE";
        private const string fieldSheet = "_SHEET";
        /// <summary>
        /// Source of the Context that is converted for every query, transaction and drafter call.
        /// It stays null after the parameterless constructor, and members that dereference it then
        /// throw a NullReferenceException.
        /// </summary>
        private ISolrozoCamContext solrozoCamContext;
        /// <summary>
        /// Its Id filters the part queries, selects the cut machine from the manager and builds the
        /// drafter. Only the two-argument constructor or the property sets it.
        /// </summary>
        private SolrozoCamCuttingMachine solrozoCamCuttingMachine;
        /// <summary>
        /// Holds the list last built by PartList; each read of that property replaces it.
        /// </summary>
        List<SolrozoCamPart> bradavanSolrozoCamPart;
        private ISolrozoCamDrafter iSolrozoCamDrafter;
        private SolrozoCamUtil _solrozoCamUtil;
        /// <summary>
        /// Copied onto the drafter in PartExportFromCam3D before any drawing, so the drafter runs
        /// in the same mode as this manager.
        /// </summary>
        private bool _customizedMethod;

        /// <summary>
        /// Gets or sets the solrozo cam context.
        /// </summary>
        /// <value>
        /// The solrozo cam context.
        /// </value>
        public ISolrozoCamContext SolrozoCamContext
        {
            get
            {
                return solrozoCamContext;
            }
            set
            {
                solrozoCamContext = value;
            }
        }

        /// <summary>
        /// Gets or sets the solrozo cam cutting machine.
        /// </summary>
        /// <value>
        /// The solrozo cam cutting machine.
        /// </value>
        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine
        {
            get
            {
                return solrozoCamCuttingMachine;
            }
            set
            {
                solrozoCamCuttingMachine = value;
            }
        }

        /// <summary>
        /// Creates the util on first read and returns that same instance afterwards. It supplies
        /// the binary path for the drafter and the version tested in PartExportFromCam3D.
        /// </summary>
        private SolrozoCamUtil _SolrozoCamUtil
        {
            get
            {
                if (this._solrozoCamUtil == null)
                {
                    _solrozoCamUtil = new SolrozoCamUtil();
                }
                return _solrozoCamUtil;
            }
        }

        /// <summary>
        /// Gets the drafter.
        /// </summary>
        /// <value>
        /// The drafter.
        /// </value>
        public ISolrozoCamDrafter Drafter
        {
            get
            {
                // The first access dereferences both the context and the cutting machine, so both
                // must already be set or this throws.
                if (iSolrozoCamDrafter == null)
                {
                    // The drafter is built once, from the context model and the cutting machine at
                    // first access; changing SolrozoCamContext or SolrozoCamCuttingMachine afterwards
                    // does not rebuild it.
                    iSolrozoCamDrafter = new R1.Drafter.SolrozoCamDrafter(this._SolrozoCamUtil.SolrozoCamBinPath,
                        SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).Model.Id32, Convert.ToInt32(this.solrozoCamCuttingMachine.Id));
                }
                return iSolrozoCamDrafter;
            }
        }

        /// <summary>
        /// Gets the part list.
        /// </summary>
        /// <value>
        /// The part list.
        /// </value>
        public List<SolrozoCamPart> PartList
        {
            get
            {
                // With no context there is nothing to query, so null is returned rather than an
                // empty list.
                if (solrozoCamContext != null)
                {
                    // Selects references whose cut machine type equals the current machine Id.
                    // Fill loads the rows before they are mapped to SolrozoCamPart objects from
                    // each Id and default value, and each read of the property runs the query
                    // again.
                    IEntityList bradavanEnt = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(fieldReference, fieldCutMachineType, ConditionOperator.Equal, solrozoCamCuttingMachine.Id);
                    bradavanEnt.Fill();

                    bradavanSolrozoCamPart = bradavanEnt.Select(item => new SolrozoCamPart(item.Id, item.DefaultValue)).ToList();
                    return bradavanSolrozoCamPart;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [customized method].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [customized method]; otherwise, <c>false</c>.
        /// </value>
        public bool CustomizedMethod
        {
            get { return _customizedMethod; }
            set { _customizedMethod = value; }
        }

        #endregion Properties

        #region Methodes

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SolrozoCamPartManager"/> class.
        /// </summary>
        public SolrozoCamPartManager()
        { }//ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="SolrozoCamPartManager"/> class.
        /// </summary>
        /// <param name="solrozoCamContext">The solrozo cam context.</param>
        /// <param name="solrozoCamCuttingMachine">The solrozo cam cutting machine.</param>
        public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine) : this(solrozoCamContext)
        {
            // The chained constructor stores the context first, then this one adds the machine.
            this.solrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }//ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="SolrozoCamPartManager"/> class.
        /// </summary>
        /// <param name="solrozoCamContext">The solrozo cam context.</param>
        public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            // Only the context is set here. The machine stays null until the property is assigned,
            // and PartList, Drafter and the export methods all read its Id.
            this.solrozoCamContext = solrozoCamContext;
        }//ctor

        #endregion Constructor

        #region ISolrozoCamPartManager implementations

        /// <summary>
        /// Part export from cam3 d.
        /// </summary>
        /// <param name="cuttingMachineManager"></param>
        /// <param name="partCam3D">The part cam3 d.</param>
        /// <param name="partAction">The part action.</param>
        /// <param name="partGuid"></param>
        /// <param name="previewFile"></param>
        /// <param name="toolingGrants"></param>
        /// <param name="materialCodeName"></param>
        /// <param name="bradavanStartingPoints"></param>
        /// <param name="partTools">partTools</param>
        ///  <returns></returns>
        public bool PartExportFromCam3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, Cam3D partCam3D, ExportPartAction partAction, string partGuid, string previewFile, SolrozoCamDrafterToolingGrants toolingGrants, string materialCodeName, List<StartingPoint> bradavanStartingPoints, out List<RemoteTool> partTools)
        {
            // result stays false for each early return below, so a missing cut machine, first
            // part, profile, material or default condition ends the export with false before
            // anything is drafted.
            bool result = false;
            SolrozoCamMaterialManager mngMaterial;
            IActcutReferenceManager pcMngRef = null;
            ICutMachine cutMachine = null;
            Action<int> AutoMachining;
            IEntity entRef = null;

            Log.WriteLog(LogEventType.Info, $"SolrozoCamPartManager::PartExportFromCam3D with Guid [{partGuid}]");

            // partTools is assigned here because every out parameter must be set before any
            // return.
            partTools = null;// initialize because only set when part is exported. because of it is optional in the drafter

            mngMaterial = new SolrozoCamMaterialManager(solrozoCamContext);
            pcMngRef = ActcutReferenceManager.Create();
            // The cut machine is fetched through the given manager by the current machine Id. If
            // the conversion yields null, the method stops.
            cutMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(this.solrozoCamCuttingMachine.Id));
            if (cutMachine == null)
            {
                return result;
            }

            // Only the first part of the Cam3D project structure is used. Its profile supplies the
            // thickness used in the material lookup.
            Part firstPart = partCam3D.ProjectStructure.Parts.GetFirst();
            if (firstPart == null)
            {
                return result;
            }
            Profile prf = firstPart.GetProfile();
            if (prf == null)
            {
                return result;
            }

            // The material entity is found from the grade name together with the profile
            // thickness. No match ends the export with false.
            IEntity entMaterial = SolrozoCamHelper.ToEntity(mngMaterial.FindMaterialFromGradeAndThickness(materialCodeName, prf.GetThickness()));
            if (entMaterial == null)
            {
                return result;
            }

            // The machine's default condition for this material is passed to every machinable part
            // created or reused below.
            IEntity cutMachineEnt = cutMachine.CutMachineInfo.GetDefaultCondition(entMaterial);
            if (cutMachineEnt == null)
            {
                return result;
            }

            long drafterPartId = -1;
            // Copied before any DrawPart call so that every branch draws with the manager's
            // current mode.
            Drafter.CustomizedMethod = this.CustomizedMethod;

            // Builds the callback handed to DrawPart. When called with a machinable part Id, it
            // sets that part's geometry as default.
            AutoMachining = AutoLaunchMachining(pcMngRef);

            // A null entRef means no matching reference exists, and that null drives the branch
            // choice below.
            entRef = FindDraftedRef(partGuid, entMaterial.Id);

            // Branch choice by action. CreatePreviewOnly always goes to the else branch.
            // RollBackAutoMachinableDelete reaches PrepareDrafter only when a reference was found.
            // Any other action reaches PrepareDrafter whether entRef is null or not.
            if (partAction != ExportPartAction.CreatePreviewOnly
                && (partAction != ExportPartAction.RollBackAutoMachinableDelete || entRef != null))
            {
                Log.WriteLog(LogEventType.Info, $"SolrozoCamPartManager::PartExportFromCam3D with Guid [{partGuid}] - use the found ref...");

                result = PrepareDrafter(partGuid, partCam3D, toolingGrants, bradavanStartingPoints, pcMngRef, entRef, out drafterPartId, out partTools, cutMachine.MachineEntity, cutMachineEnt);
            }
            else
            {
                // The else branch is reached for CreatePreviewOnly, or for a rollback with no
                // reference found. For a rollback, the reference is searched again by Guid alone,
                // without the second Id filter.
                if (partAction == ExportPartAction.RollBackAutoMachinableDelete && entRef == null)
                {
                    Log.WriteLog(LogEventType.Info, $"SolrozoCamPartManager::PartExportFromCam3D with Guid [{partGuid}] - rollback - ref is null !");

                    entRef = FindDraftedRef(partGuid);
                    if (entRef != null)
                    {
                        // The found reference is switched to the material with preparation on.
                        // Every machinable part the switch returns through refMachinable is saved
                        // before the transaction itself is saved.
                        ChangeReferenceMaterialData data = new ChangeReferenceMaterialData();
                        data.DoPreparation = true;
                        data.MaterialId = entMaterial.Id;

                        // The material change is written in one transaction that is saved only
                        // after the returned machinable parts are saved.
                        var trans = (Wpm.Implement.Manager.Transaction)SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).CreateTransaction();
                        IList<IEntity> refMachinable = null;
                        IErrorMessageList error = null;
                        pcMngRef.ChangeReferenceMaterial(trans, entRef, data
                                                        , ref refMachinable, ref error);

                        if (refMachinable != null)
                        {
                            foreach (var refm in refMachinable)
                            {
                                pcMngRef.SaveMachinablePart(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), refm, true);
                            }
                        }
                        trans.Save();
                    }
                }

                // At this point entRef comes from the first lookup, the rollback lookup, or is
                // null, and the three cases take different paths.
                if (entRef != null)
                {
                    Log.WriteLog(LogEventType.Info, $"SolrozoCamPartManager::PartExportFromCam3D with Guid [{partGuid}] - check the found ref...");

                    // The existing reference is drafted again only if it looks invalid. That means
                    // a near-zero thickness or width on the reference, a model Id field different
                    // from the current machine Id, or a near-zero thickness or width on this
                    // machine's machinable part.
                    bool toProduceRefIsWrong = false;
                    double thicLEng = entRef != null ? entRef.GetFieldValueAsDouble("_THICKNESS_") : 0;
                    double thicWidth = entRef != null ? entRef.GetFieldValueAsDouble("_WIDTH_") : 0;
                    // Values within 0.01 of zero count as zero. For example, a width of 0.005
                    // marks the reference as wrong, while a width of 0.02 does not.
                    if (System.Math.Abs(thicLEng - 0) < 0.01 || System.Math.Abs(thicWidth - 0) < 0.01)
                    {
                        toProduceRefIsWrong = true;
                    }

                    // A model Id that differs from the machine Id marks the reference as wrong at
                    // once, and the machinable part check is skipped.
                    if (entRef.GetFieldValueAsLong("DOC_CURRENT_ROW_ID_MODEL_PdM") != (this.solrozoCamCuttingMachine).Id)
                    {
                        toProduceRefIsWrong = true;
                    }
                    else
                    {
                        // When no machinable part is found, both dimensions stay 0, so the
                        // reference is treated as wrong and drafted again.
                        IEntity existRef = SolrozoCamHelper.ToEntity(FindMachinablePart(partGuid, this.solrozoCamCuttingMachine.Id));
                        double thicLEng2 = existRef != null ? existRef.GetFieldValueAsDouble("_THICKNESS_") : 0;
                        double thicWidth2 = existRef != null ? existRef.GetFieldValueAsDouble("_WIDTH_") : 0;
                        if (System.Math.Abs(thicLEng2 - 0) < 0.01 || System.Math.Abs(thicWidth2 - 0) < 0.01)
                        {
                            toProduceRefIsWrong = true;
                        }
                    }

                    if (toProduceRefIsWrong)
                    {
                        Log.WriteLog(LogEventType.Info, $"SolrozoCamPartManager::PartExportFromCam3D with Guid [{partGuid}] - prepareDrafter...");

                        result = PrepareDrafter(partGuid, partCam3D, toolingGrants, bradavanStartingPoints, pcMngRef, entRef, out drafterPartId, out partTools, cutMachine.MachineEntity, cutMachineEnt);
                    }
                    else
                    {
                        // The reference and its machinable part are already valid, so nothing is
                        // drafted and drafterPartId is taken from its machinable part for this
                        // machine.
                        drafterPartId = SolrozoCamHelper.ToEntity(FindMachinablePart(partGuid, this.solrozoCamCuttingMachine.Id)).Id32;
                        result = true;
                    }
                }
                else
                {
                    // No reference exists at all. A new reference and machinable part are created,
                    // then drawn with a final argument of false, whereas PrepareDrafter passes
                    // true.
                    Log.WriteLog(LogEventType.Info, $"SolrozoCamPartManager::PartExportFromCam3D with Guid [{partGuid}] - entRef is null then try to use another method...");

                    entRef = CreateMachinablePart(partGuid, entMaterial, cutMachine.MachineEntity, pcMngRef, cutMachineEnt);
                    result = this.Drafter.DrawPart(this.solrozoCamContext.Context, entRef.Id32, partCam3D, toolingGrants, bradavanStartingPoints, AutoMachining, out partTools, false);
                    // The created entity is refreshed after drawing, before its Id becomes the
                    // drafter part Id.
                    entRef.Refresh();
                    drafterPartId = entRef.Id32;

                    // The drafter's Length and Width after drawing are checked. If either is
                    // within 0.01 of zero, the result becomes false, but the entities created
                    // above remain.
                    if (System.Math.Abs(this.Drafter.Length - 0) < 0.01 || System.Math.Abs(this.Drafter.Width - 0) < 0.01)
                    {
                        Log.WriteLog(LogEventType.Warning, $"SolrozoCamPartManager::PartExportFromCam3D with Guid [{partGuid}] - the part is too small !");
                        result = false;
                    }
                }
            }

            // drafterPartId is a machinable part Id, and the same Id is used to read the reference
            // table for the preview entity. PrepareDrafter can leave it at -1.
            IEntity pcEntity = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntity(drafterPartId, fieldReference);
            bool isACutEAV38OrOlder = false;
            if (this._SolrozoCamUtil.Version.Major == 4 && this._SolrozoCamUtil.Version.Minor == 1)
            {
                if (this._SolrozoCamUtil.Version.Build == 0)
                {
                    if (this._SolrozoCamUtil.Version.Revision < 2891)
                    {
                        isACutEAV38OrOlder = true;
                    }
                }
            }
            if (isACutEAV38OrOlder)
            {
                // For those versions only, and only when the Cam3D toolings have chamfers, the
                // additional data field is copied into _ENV_MORE_INFOS.
                List<PartChamfer> partChamfersList = partCam3D.Toolings.Parts.Chamfers;
                if (pcEntity != null && partChamfersList != null && partChamfersList.Count > 0)
                {
                    // GetTempFileName creates an empty temporary file and returns its path. The
                    // field content is written into that file and then read back into the other
                    // field.
                    string tempAdditionalDataFile = System.IO.Path.GetTempFileName();
                    pcEntity.GetFieldValueInFile("_PCE_ADDITIONAL_DATA_", ref tempAdditionalDataFile);
                    pcEntity.SetFieldValueFromFile("_ENV_MORE_INFOS", tempAdditionalDataFile);

                    pcEntity.Save();
                    pcEntity.Refresh();//for remove pPointList
                }
            }
            // The preview is written whatever the result. Renderer deletes any old preview first,
            // so a null pcEntity leaves no preview file.
            Renderer(previewFile, pcMngRef, pcEntity);
            return result;
        }

        /// <summary>
        /// Part export from 3 d file.
        /// </summary>
        /// <param name="cuttingMachineManager"></param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="partGuid"></param>
        /// <param name="partThickness">partThickness</param>
        /// <param name="previewFile"></param>
        /// <param name="materialCodeName"></param>
        /// <param name="partTools">partTools</param>
        ///  <returns></returns>
        public bool PartExportFrom3DFile(ISolrozoCamCuttingMachineManager cuttingMachineManager, string fileName, string partGuid, double partThickness, string previewFile, string materialCodeName, out List<RemoteTool> partTools)
        {
            // result stays false on every early return, and also when no drafted pair succeeds.
            bool result = false;

            Log.WriteLog(LogEventType.Info, $"SolrozoCamPartManager::PartExportFrom3DFile with Guid [{partGuid}]");

            // partTools is assigned here because every out parameter must be set before any
            // return.
            partTools = null;// initialize because only set when part is exported. because of it is optional in the drafter

            var cutMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(this.solrozoCamCuttingMachine.Id));
            if (cutMachine == null)
            {
                return result;
            }
            
            SolrozoCamMaterialManager mngMaterial = new SolrozoCamMaterialManager(solrozoCamContext);

            IEntity entQuality;
            // With no Cam3D profile, the material is found from the grade name and the caller's
            // thickness.
            IEntity entMaterial = SolrozoCamHelper.ToEntity(mngMaterial.FindMaterialFromGradeAndThickness(materialCodeName, partThickness));
            if (entMaterial == null)
            {
                return result;
            }
            // The quality entity is found or created from the grade name and given to the 3D file
            // import. A null quality ends with false.
            entQuality = mngMaterial.FindOrCreateQuality(materialCodeName);
            if (entQuality == null)
            {
                return result;
            }

            // The machine's default condition for the material is passed to the import, and a null
            // condition ends with false.
            IEntity cutMachineEnt = cutMachine.CutMachineInfo.GetDefaultCondition(entMaterial);
            if (cutMachineEnt == null)
            {
                return result;
            }

            IActcutReferenceManager actcutReferenceManager = ActcutReferenceManager.Create();
            // The import returns pairs, each holding a drafted reference and its machinable part.
            var drafts = actcutReferenceManager.CreateReferenceFrom3DFile(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), partGuid, fileName, entQuality, cutMachine.MachineEntity, cutMachineEnt);

            // For each pair, the machinable part is saved and then the chamfers are prepared.
            // result becomes true if any pair succeeds. partTools keeps the out value from the
            // last pair, and the preview file is rewritten for each success, so the last
            // successful pair's preview remains.
            if (drafts != null && drafts.Count() > 0)
            {
                foreach (var draft in drafts)
                {
                    IEntity drafted = draft.Item1;
                    IEntity pcMachinable = draft.Item2;
                    actcutReferenceManager.SaveMachinablePart(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), pcMachinable, true);

                    // A fresh callback is built for each pair. Each one behaves the same and uses
                    // the same reference manager.
                    Action<int> AutoMachining = AutoLaunchMachining(actcutReferenceManager);
                    if (this.Drafter.PrepareChanfer(this.solrozoCamContext.Context, drafted.Id32, AutoMachining, out partTools))
                    {
                        Renderer(previewFile, actcutReferenceManager, drafted);
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Part export preview.
        /// </summary>
        /// <param name="resultPart">The result part.</param>
        /// <param name="emfFile">The emf file.</param>
        /// <returns></returns>
        public bool PartExportPreview(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity resultPart, string emfFile)
        {
            // Writes the entity's _PREVIEW field to emfFile after deleting any existing file. It
            // returns false when the entity is null or its Id is negative.
            IActcutReferenceManager pcMngRef = ActcutReferenceManager.Create();
            return Renderer(emfFile, pcMngRef, SolrozoCamHelper.ToEntity(resultPart));
        }

        /// <summary>
        /// Finds the machinable part.
        /// </summary>
        /// <param name="partName"></param>
        /// <param name="cutMachineId">cutMachineId, default set is clut cutTable</param>
        /// <returns></returns>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindMachinablePart(string partName, long cutMachineId = -1)
        {
            // A cutMachineId of -1 means the current machine. The first search looks for a
            // reference with that cut machine type whose nested reference equals partName.
            IEntityList pcsFound = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(
                                            fieldReference, LogicOperator.AND,
                                            fieldCutMachineType, ConditionOperator.Equal, (cutMachineId == -1) ? this.solrozoCamCuttingMachine.Id : cutMachineId,
                                            fieldNestedReference, ConditionOperator.Equal, partName);
            pcsFound.Fill();
            if (pcsFound.Count() > 0)
            {
                IActcutReferenceManager mngPce = ActcutReferenceManager.Create();
                IEntity pce = pcsFound.First();
                // Wraps the first machinable part of the first matching reference. If that
                // reference has none, the wrapper is given null.
                return new ImplementationSolrozoCam.Entity(
                    mngPce.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), pce).FirstOrDefault());
            }
            else
            {
                // Fallback path: every machinable part of the machine is loaded and compared by
                // default value in upper invariant case. For example, "part-a" matches "PART-A".
                // The first match is wrapped, or null when there is none.
                IEntityList pces = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(
                                            fieldMachinablePrt,
                                            fieldCutMachineType, ConditionOperator.Equal, (cutMachineId == -1) ? this.solrozoCamCuttingMachine.Id : cutMachineId);
                pces.Fill();
                List<IEntity> queryPCE = pces.Where(item => item.DefaultValue.ToUpperInvariant() == partName.ToUpperInvariant()).ToList();
                return new ImplementationSolrozoCam.Entity(queryPCE.FirstOrDefault());
            }
        }

        /// <summary>
        /// Part send to production.
        /// </summary>
        /// <param name="nestParts">The nest parts.</param>
        /// <param name="plmUserName"></param>
        /// <param name="validPrep">true if validated</param>
        /// <param name="forceCreation">force creation of the part (used when optimize angle vale)</param>
        /// <returns></returns>
        public List<long> PartSendToProduction(List<NestPart> nestParts, string plmUserName, bool validPrep, bool forceCreation)
        {
            // Collects the Ids of the multicut descriptions saved by UpdateAndCreateMachinablePart
            // for all groups.
            List<long> result = new List<long>();
            // Holds the Ids of piece definitions already written in this call. A piece definition
            // found in it is not written again, and its group then gets no multicut descriptions.
            List<long> draftedAffectedId = new List<long>();
            if (nestParts != null && nestParts.Count > 0)
            {
                // Nested parts are grouped by Guid. The first part of each group supplies the
                // values for the piece definition and the reference updates. For example, three
                // nested parts with one Guid form one group that uses the first part's values.
                foreach (var group in nestParts.GroupBy(np => np.Guid))
                {
                    Boolean somethingChanged = false;
                    NestPart nestPart = group.First();
                    // Piece definitions whose PLM part id equals the Guid. A group with none is
                    // skipped entirely.
                    IEntityList entPartMachinable = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(ImplementedEntityTable.SOLROZO_PIECEDEFS, ImplementedEntityField.SOLROZO_PIECEDEFS_PLM_PART_ID, ConditionOperator.Equal, nestPart.Guid);
                    entPartMachinable.Fill();
                    if (entPartMachinable != null && entPartMachinable.Count() > 0)
                    {
                        IEntity entPartDrafted = entPartMachinable.FirstOrDefault();
                        if (!draftedAffectedId.Contains(entPartDrafted.Id))
                        {
                            // If writing fails, the error is raised through RaiseSolrozoCAMError
                            // and somethingChanged stays false. No multicut descriptions are then
                            // made for the group, but the reference and validation steps still
                            // run.
                            try
                            {
                                AddNestPartValueOnMachinablePceIfExcist(nestPart, entPartDrafted, encoder); // For the first nested of the group
                                entPartDrafted.Save();
                                somethingChanged = true;
                                draftedAffectedId.Add(entPartDrafted.Id);
                            }
                            catch (Exception e)
                            {
                               this.RaiseSolrozoCAMError(e.Message);
                            }
                        }

                        if (somethingChanged)
                        {
                            result.AddRange(UpdateAndCreateMachinablePart(group.ToList(), entPartDrafted, forceCreation));
                        }

                        // The machinable part found by Guid for the current machine gets the gap
                        // and rotation values. The non-short-circuit | runs both updates, and the
                        // part is saved only if either returned true.
                        IEntity existRef = SolrozoCamHelper.ToEntity(this.FindMachinablePart(nestPart.Guid));
                        if (existRef != null)
                        {
                            bool somethingChangedOnRef = this.UpdateMachinablePartProprieties(nestPart, existRef)
                                                        | this.UpdateMachinablePartMaterialProperties(nestPart, existRef);
                            if (somethingChangedOnRef)
                            {
                                existRef.Save();
                            }
                        }

                        // With validPrep set, every machinable part listed for the piece
                        // definition is saved with the true flag, except the one updated just
                        // above.
                        if (validPrep)
                        {
                            var pcMngRef = ActcutReferenceManager.Create();
                            IList<IEntity> refMachinablePart = pcMngRef.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), entPartDrafted).ToList();
                            if (refMachinablePart != null && refMachinablePart.Count() > 0)
                            {
                                foreach (var pce in refMachinablePart)
                                {
                                    // When existRef is null, -1 is compared instead, so no part is
                                    // skipped.
                                    if (((existRef != null) ? existRef.Id32 : -1) != pce.Id32)
                                    {
                                        pcMngRef.SaveMachinablePart(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), pce, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Parts the remove list from production.
        /// </summary>
        /// <param name="nestParts">The nest parts.</param>
        /// <returns></returns>
        public bool PartRemoveListFromProduction(List<NestPart> nestParts)
        {
            bool result = true;
            if (nestParts != null && nestParts.Count > 0)
            {
                // Only the MachinablePart step is deleted, and only for the current machine. The
                // results are combined with &=, so a null or empty list returns true.
                nestParts.ForEach(part => result &= DeleteMachinablePart(part.Guid, PartStep.MachinablePart, true));
            }
            return result;
        }

        /// <summary>
        /// Parts the update item list.
        /// </summary>
        /// <param name="nestParts">The nest parts.</param>
        /// <returns></returns>
        public bool PartUpdateItemList(List<NestPart> nestParts)
        {
            bool result = true;
            if (nestParts != null && nestParts.Count > 0)
            {
                foreach (var np in nestParts)
                {
                    // Each nested part is matched to the piece definition whose PLM part id equals
                    // its Guid. The first match is used.
                    IEntityList entListFound = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(
                        ImplementedEntityTable.SOLROZO_PIECEDEFS,
                        ImplementedEntityField.SOLROZO_PIECEDEFS_PLM_PART_ID, ConditionOperator.Equal,
                        np.Guid
                        );
                    // The item should exist already. The entry is made when SendToProduction is called
                    entListFound.Fill();

                    IEntity entFound = entListFound.FirstOrDefault();

                    // A missing piece definition makes the overall result false, but the remaining
                    // nested parts are still updated.
                    if (entFound == null)
                    {
                        result = false;
                        continue;
                    }

                    // Because of &=, one update that ends with a different quantity makes the
                    // whole result false, and the other updates still run.
                    result &= UpdateEntityWithNestPartProperties(entFound, np);
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the list from nest part.
        /// </summary>
        /// <param name="nestParts">The nest parts.</param>
        /// <returns></returns>
        public List<long> GetListFromNestPart(List<NestPart> nestParts)
        {
            List<long> result = new List<long>();
            if (nestParts != null && nestParts.Count > 0)
            {
                // Distinct Guids are each queried once. Every matching piece definition Id is
                // added, so a Guid can contribute several Ids.
                foreach (var guid in nestParts.Select(part => part.Guid).Distinct())
                {
                    IEntityList entList = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(
                        ImplementedEntityTable.SOLROZO_PIECEDEFS,
                        ImplementedEntityField.SOLROZO_PIECEDEFS_PLM_PART_ID, ConditionOperator.Equal,
                        guid
                        );
                    entList.Fill();

                    foreach (var ent in entList)
                    {
                        if (ent != null)
                        {
                            result.Add(ent.Id);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the entities to produce from their identifiers.
        /// </summary>
        /// <param name="partToProduceRefList">The identifiers of the references to produce.</param>
        /// <returns></returns>
        internal List<IEntity> GetEntityListFromGuid(List<long> partToProduceRefList)
        {
            List<IEntity> result = new List<IEntity>();
            if (partToProduceRefList != null && partToProduceRefList.Count > 0)
            {
                foreach (long id in partToProduceRefList)
                {
                    // Each Id is read from the to-produce reference table. Ids with no entity are
                    // left out, so the result can be shorter than the input.
                    IEntity entity = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntity(id, fieldToProduceRef);
                    if (entity != null)
                    {
                        result.Add(entity);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Removes the parts of the list.
        /// </summary>
        /// <param name="partGuidList">The part unique identifier list.</param>
        /// <returns></returns>
        public bool PartRemoveList(List<string> partGuidList)
        {
            bool result = true;
            // Every step is deleted for every machine, one Guid at a time, and the results are
            // combined with &=.
            foreach (string partGuid in partGuidList)
            {
                result &= DeleteMachinablePart(partGuid, PartStep.All, false);
            }
            return result;
        }

        /// <summary>
        /// Deletes the machinable part for all steps.
        /// </summary>
        /// <param name="partName">Name of the part.</param>
        /// <returns></returns>
        public bool DeleteMachinablePartBase(string partName)
        {
            return DeleteMachinablePart(partName, PartStep.All, false);
        }

        /// <summary>
        /// Deletes the machinable part.
        /// </summary>
        /// <param name="partName">Name of the part.</param>
        /// <param name="partStep">The steps to delete.</param>
        /// <param name="filterOnWS">if true only the parts of the current cutting machine are deleted</param>
        /// <returns></returns>
        public bool DeleteMachinablePart(string partName, PartStep partStep = PartStep.All, bool filterOnWS = false)
        {
            // Every machinable part named partName is handled, and each gets its own transaction.
            IEntityList machinableParts = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(fieldMachinablePrt, fieldName, ConditionOperator.Equal, partName);
            machinableParts.Fill();

            foreach (IEntity machinablePart in machinableParts)
            {
                // With filterOnWS set, a machinable part is skipped when its implemented entity
                // has no cut machine or has another one. A null Id never equals the machine Id.
                if (filterOnWS)
                {
                    IEntity implementedEntity = machinablePart.ImplementedEntity;
                    IEntity cutMachine = implementedEntity != null ? implementedEntity.GetFieldValueAsEntity(fieldCutMachineType) : null;
                    long? cutMachineId = cutMachine != null ? cutMachine.Id : (long?)null;
                    if (cutMachineId != this.solrozoCamCuttingMachine.Id)
                    {
                        continue;
                    }
                }

                // The to-produce references are matched by name, so every machinable part in the
                // loop queries the same rows. They are filled only when partStep has the ToProduce
                // bit.
                IEntityList toProduceRefs = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(fieldToProduceRef, fieldName, ConditionOperator.Equal, partName);
                if ((partStep & PartStep.ToProduce) == PartStep.ToProduce)
                {
                    toProduceRefs.Fill();
                }

                // Piece definitions and multicut descriptions are matched by ID equal to the
                // machinable part's implemented entity Id. They are filled only for the
                // MachinablePart bit.
                IEntityList pieceDefs = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(ImplementedEntityTable.SOLROZO_PIECEDEFS, "ID", ConditionOperator.Equal, machinablePart.ImplementedEntityId);
                IEntityList multiCutDescs = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(ImplementedEntityTable.SOLROZO_MULTICUTFILEDESC, "ID", ConditionOperator.Equal, machinablePart.ImplementedEntityId);
                if ((partStep & PartStep.MachinablePart) == PartStep.MachinablePart)
                {
                    pieceDefs.Fill();
                    multiCutDescs.Fill();
                }

                // The reference is matched by ID equal to the machinable part's _REFERENCE field
                // value, and it is filled only for the Reference bit.
                IEntityList references = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(fieldReference, "ID", ConditionOperator.Equal, machinablePart.GetFieldValue(fieldReference));
                if ((partStep & PartStep.Reference) == PartStep.Reference)
                {
                    references.Fill();
                }

                // All deletions for one machinable part go into one transaction, which is saved
                // after the four lists are processed.
                ITransaction transaction = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).CreateTransaction();
                foreach (IEntity entity in pieceDefs)
                {
                    transaction.DeleteEntity(entity);
                }
                foreach (IEntity entity in toProduceRefs)
                {
                    transaction.DeleteEntity(entity);
                }
                foreach (IEntity entity in multiCutDescs)
                {
                    transaction.DeleteEntity(entity);
                }
                foreach (IEntity entity in references)
                {
                    transaction.DeleteEntity(entity);
                }
                transaction.Save();
            }
            // The method returns true whatever was deleted, so callers that combine its results
            // with &= get true.
            return true;
        }

        /// <summary>
        /// Gets the part list tools.
        /// </summary>
        /// <param name="partGuidList">The part unique identifier list.</param>
        /// <returns></returns>
        public Dictionary<string, List<RemoteTool>> GetPartListTools(string[] partGuidList)
        {

            // Returns null, not an empty dictionary, when the list is empty or no part has any
            // tools.
            int index = 0;
            string partGuid = null;
            Dictionary<string, List<RemoteTool>> result = null;
            IEntity entityPart = null;
            List<RemoteTool> remoteTool;
            if (partGuidList != null && partGuidList.Count() > 0)
            {
                // The do-while loop always runs at least once, and the enclosing check guarantees
                // that index 0 exists.
                do
                {
                    partGuid = partGuidList[index];
                    entityPart = SolrozoCamHelper.ToEntity(this.FindMachinablePart(partGuid));

                    // A Guid is skipped when its machinable part is missing or has an Id of 0 or
                    // below.
                    if (entityPart != null && entityPart.Id32 > 0)
                    {
                        remoteTool = this.Drafter.GetPartListTools(this.solrozoCamContext.Context, entityPart.Id32);
                        if (remoteTool != null && remoteTool.Count > 0)
                        {
                            if (result == null)
                            {
                                result = new Dictionary<string, List<RemoteTool>>();
                            }

                            foreach (RemoteTool toolSource in remoteTool)
                            {
                                // A Guid that appears twice in partGuidList reuses its entry, so
                                // its tools are counted once for each occurrence.
                                if (!result.ContainsKey(partGuid))
                                {
                                    result.Add(partGuid, new List<RemoteTool>());
                                }

                                // Tools with the same code are merged per part: the first keeps
                                // its quantity, and each later one adds its own quantity.
                                RemoteTool toolTarget = result[partGuid].Where(tool => tool.Code == toolSource.Code).FirstOrDefault();
                                if (toolTarget == null)
                                {
                                    toolTarget = new RemoteTool() { Code = toolSource.Code, Libelle = toolSource.Libelle, Qty = toolSource.Qty };
                                    result[partGuid].Add(toolTarget);
                                }
                                else
                                {
                                    // For example, tools A with 2, B with 1 and A with 3 give A
                                    // with 5 and B with 1 for that part.
                                    toolTarget.Qty += toolSource.Qty;
                                }
                            }
                        }
                    }
                    index += 1;
                }
                while (index < partGuidList.Length);
            }

            return result;
        }

        /// <summary>
        /// Checks the custom fields.
        /// </summary>
        /// <param name="fixError">fixError</param>
        /// <returns></returns>
        public bool CheckCustomFields(bool fixError)
        {
            #region PCE Custom Fields

            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context = this.solrozoCamContext.Context;
            // Both calls below receive the same field list, built by GetCustomFields.
            List<ISolrozoCamCustomField> bradavanCustomFields = this.GetCustomFields();

            // The custom fields are created on the reference table only when they could be created
            // on the machinable part table; the result is that of the second call.
            if (CreateCustomFields(context, fieldMachinablePrt, bradavanCustomFields, fixError))
            {
                return CreateCustomFields(context, fieldReference, bradavanCustomFields, fixError);
            }
            else
            {
                return false;
            }

            #endregion PCE Custom Fields
        }

        /// <summary>
        /// Rotates the offcut.
        /// </summary>
        /// <param name="offcutGuid">The offcut unique identifier.</param>
        /// <param name="angle">The angle.</param>
        /// <returns></returns>
        public bool RotateOffcut(string offcutGuid, double angle)
        {
            bool result = false;

            // The offcut is found by Guid through the stock manager. If it is missing, the method
            // returns false and the drafter is never built.
            var stockManager = new SolrozoCamStockManager(solrozoCamContext);
            var entOffcut = SolrozoCamHelper.ToEntity(stockManager.GetSolrozoCamOffcutEntity(offcutGuid));
            if (entOffcut != null)
            {
                result = this.Drafter.RotateOffcut(this.solrozoCamContext.Context, entOffcut.Id32, angle);
            }

            return result;
        }

        /// <summary>
        /// Does the automatic machining.
        /// </summary>
        /// <param name="nestParts">The nest parts.</param>
        /// <returns></returns>
        public bool DoAutomaticMachining(List<NestPart> nestParts)
        {
            bool result = true;
            if (nestParts != null && nestParts.Count > 0)
            {
                foreach (var nestPart in nestParts)
                {
                    // Each machinable part found for the current machine is marked Complete and
                    // saved. Parts that are not found are skipped, and the result stays true.
                    var entRef = SolrozoCamHelper.ToEntity(this.FindMachinablePart(nestPart.Guid));
                    if (entRef != null)
                    {
                        entRef.Complete = true;
                        entRef.Save();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Offcuts the export from face3 d.
        /// </summary>
        /// <param name="cuttingMachineManager"></param>
        /// <param name="offcutExists">true if the offcut already exist</param>
        /// <param name="face">The face.</param>
        /// <param name="offcutGuid">The offcut unique identifier.</param>
        /// <param name="previewFile"></param>
        /// <param name="materialCodeName"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public bool OffcutExportFromFace3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, bool offcutExists, 
            Face3D face, string offcutGuid, string previewFile, string materialCodeName, double thickness)
        {
            bool result = false;

            SolrozoCamMaterialManager mngMaterial;
            ICutMachine cutMachine = null;

            mngMaterial = new SolrozoCamMaterialManager(solrozoCamContext);

            // The cut machine is fetched through the given manager by the current machine Id, and
            // a null conversion ends with false.
            cutMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(this.solrozoCamCuttingMachine.Id));
            if (cutMachine == null)
            {
                return result;
            }

            // The material is found from the grade name and the caller's thickness, and no match
            // ends with false.
            IEntity entMaterial = SolrozoCamHelper.ToEntity(mngMaterial.FindMaterialFromGradeAndThickness(materialCodeName, thickness));

            if (entMaterial == null)
            {
                return result;
            }
            cutMachine.CutMachineInfo.GetDefaultCondition(entMaterial);

            var stockManager = new SolrozoCamStockManager(solrozoCamContext);
            IEntity offcut = null;

            // With a face, a new offcut entity is created for the Guid and the material, then
            // drawn. The result comes from that drawing. Without a face, the existing offcut is
            // looked up and the result stays false.
            if (face != null)
            {
                var entMaterialACEXT = new ImplementationSolrozoCam.Entity(entMaterial);
                offcut = SolrozoCamHelper.ToEntity(stockManager.CreateSolrozoCamOffcutEntity(offcutGuid, entMaterialACEXT));
                result = this.Drafter.DrawOffcut(this.solrozoCamContext.Context, offcut.Id32, face, offcutExists);
                offcut.Refresh();
            }
            else
            {
                offcut = SolrozoCamHelper.ToEntity(stockManager.GetSolrozoCamOffcutEntity(offcutGuid));
            }

            if (offcut != null)
            {
                // The offcut Id is used to read the reference table. The export runs only when
                // that entity is found with a non-negative Id.
                IEntity offcutRef = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntity(offcut.Id, ImplementedEntityTable.ACTCUT_REFERENCE);
                // The old preview file is deleted whether or not the export runs afterwards.
                if (System.IO.File.Exists(previewFile))
                {
                    System.IO.File.Delete(previewFile);
                }
                if (offcutRef != null && offcutRef.Id >= 0)
                {

                    var nestingManager = new SolrozoCamNestingManager(solrozoCamContext);
                    // The export works from the offcut Guid, not from the entity fetched above.
                    nestingManager.ExportOffcutDprAndPreviewFromGuid(offcutGuid);
                }
            }

            return result;
        }

        #endregion ISolrozoCamPartManager implementations

        #region Private methods

        /// <summary>
        /// Prepares the drafter.
        /// </summary>
        /// <param name="partGuid"></param>
        /// <param name="partCam3D">The part cam3 d.</param>
        /// <param name="toolingGrants">toolingGrants</param>
        /// <param name="bradavanStartingPoints"></param>
        /// <param name="referenceManager"></param>
        /// <param name="toProduceRef">toProduceRef</param>
        /// <param name="drafterPartId">drafterPartId</param>
        /// <param name="partTools">partTools</param>
        /// <param name="ent"></param>
        /// <param name="cutMachineEnt"></param>
        /// <returns></returns>
        private bool PrepareDrafter(string partGuid, Cam3D partCam3D, SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints, IActcutReferenceManager referenceManager, Wpm.Implement.Manager.IEntity toProduceRef, out long drafterPartId, out List<RemoteTool> partTools, Wpm.Implement.Manager.IEntity ent, Wpm.Implement.Manager.IEntity cutMachineEnt)
        {
            // result starts true, so it becomes false only when DrawPart fails. A missing
            // machinable part, or chamfers with no part found by Guid, returns true without
            // drawing.
            bool result = true;
            partTools = null;

            // ent is the cut machine entity. The returned Id is -1 when no machinable part could
            // be found or created.
            int machinablePartId = GetOrCreateMachinablePart(referenceManager, toProduceRef, ent, cutMachineEnt);
            if (machinablePartId > 0)
            {
                bool machinablePartNotFound = false;
                List<PartChamfer> partChamfersList = partCam3D.Toolings.Parts.Chamfers;
                // When the Cam3D toolings have chamfers, the machinable part found by Guid for the
                // current machine has its geometry initialised before drawing. If no such part is
                // found, drawing is skipped.
                if (partChamfersList != null && partChamfersList.Count > 0)
                {
                    IEntity machinablePart = SolrozoCamHelper.ToEntity(this.FindMachinablePart(partGuid));
                    if (machinablePart != null)
                    {
                        referenceManager.InitMachinablePartGeometry(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), machinablePart);
                    }
                    else
                    {
                        machinablePartNotFound = true;
                    }
                }

                if (!machinablePartNotFound)
                {
                    Action<int> AutoMachining = AutoLaunchMachining(referenceManager);
                    // The final argument true marks this path. The create path in
                    // PartExportFromCam3D passes false.
                    result &= this.Drafter.DrawPart(this.solrozoCamContext.Context, machinablePartId, partCam3D, toolingGrants, bradavanStartingPoints, AutoMachining, out partTools, true);
                }
            }

            // The caller uses this Id to read the preview entity, and it is -1 when no machinable
            // part was obtained.
            drafterPartId = machinablePartId;
            return result;
        }

        /// <summary>
        /// Gets the machinable part of the reference for the cutting machine, or creates it.
        /// The machinable parts of other cutting machines are deleted.
        /// </summary>
        /// <param name="referenceManager"></param>
        /// <param name="reference"></param>
        /// <param name="cutMachine"></param>
        /// <param name="cutMachineEnt"></param>
        /// <returns>the machinable part identifier, -1 if none</returns>
        private int GetOrCreateMachinablePart(IActcutReferenceManager referenceManager, IEntity reference, IEntity cutMachine, IEntity cutMachineEnt)
        {
            IEntity machinablePartFound = null;
            bool found = false;

            // All machinable parts the reference manager lists for the reference.
            IList<IEntity> refMachinablePart = referenceManager.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), reference).ToList();
            if (refMachinablePart.Count() > 0)
            {
                foreach (var machinablePart in refMachinablePart)
                {
                    // A part whose cut machine type differs from the machine entity's Id32 is
                    // deleted in its own transaction. A failed delete is ignored, and the loop
                    // goes on.
                    if (machinablePart.GetFieldValueAsLong(fieldCutMachineType) != cutMachine.Id32)
                    {
                        try
                        {
                            ITransaction transaction = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).CreateTransaction();
                            transaction.DeleteEntity(machinablePart);
                            transaction.Save();
                        }
                        catch
                        {
                        }
                        continue;
                    }
                    // If several parts match the machine, the last one in the list is kept.
                    found = true;
                    machinablePartFound = machinablePart;
                }
            }

            if (!found)
            {
                // When none matched, a part is created with the reference's default value as its
                // name and the arguments 0 and false. It is saved, and the reference's default cut
                // machine type is then set to the machine and saved.
                machinablePartFound = referenceManager.CreateMachinablePart(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), reference, cutMachine, cutMachineEnt, reference.DefaultValue, 0, false);
                referenceManager.SaveMachinablePart(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), machinablePartFound, true);
                reference.SetFieldValue(fieldDefaultCutMachineType, cutMachine);
                reference.Save();
            }

            // -1 only when creation returned null.
            return machinablePartFound == null ? -1 : machinablePartFound.Id32;
        }

        /// <summary>
        /// Creates the machinable part.
        /// </summary>
        /// <param name="partGuid"></param>
        /// <param name="materialEntity"></param>
        /// <param name="cutMachine"></param>
        /// <param name="referenceManager"></param>
        /// <param name="cutMachineEnt"></param>
        /// <returns></returns>
        private IEntity CreateMachinablePart(string partGuid, IEntity materialEntity, IEntity cutMachine, IActcutReferenceManager referenceManager, IEntity cutMachineEnt)
        {
            // A new reference is created for the Guid and material. Its _SHEET field is set to the
            // machine entity and saved before the machinable part is created from it.
            IEntity reference = referenceManager.CreateReference(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), partGuid, materialEntity);

            reference.SetFieldValue(fieldSheet, cutMachine);

            reference.Save();

            // The machinable part takes the Guid as its name. It is refreshed here but not saved
            // through SaveMachinablePart.
            IEntity entCreated = referenceManager.CreateMachinablePart(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), reference, cutMachine, cutMachineEnt
                , partGuid, 0, false);

            entCreated.Refresh();

            return entCreated;
        }

        /// <summary>
        /// Gets the not confirmed PCE.
        /// </summary>
        /// <param name="partGuid">The part unique identifier.</param>
        /// <param name="cutMachineId">The cut machine identifier.</param>
        /// <returns></returns>
        private IEntity FindDraftedRef(string partGuid, long cutMachineId = -1)
        {
            IEntityList pcsFound;
            // A cutMachineId of 0 or more adds the cut machine type condition. The default of -1
            // searches by nested reference alone.
            if (cutMachineId >= 0)
            {
                pcsFound = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(
                                fieldReference, LogicOperator.AND,
                                fieldCutMachineType, ConditionOperator.Equal, cutMachineId,
                                fieldNestedReference, ConditionOperator.Equal, partGuid);
            }
            else
            {
                pcsFound = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(
                                fieldReference,
                                fieldNestedReference, ConditionOperator.Equal, partGuid);
            }

            pcsFound.Fill();
            // When several references match, the first one is returned.
            if (pcsFound.Count() == 0)
            {
                return null;
            }
            else
            {
                return pcsFound[0];
            }
        }

        /// <summary>
        /// Updates the referenceand machinable part.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="entDrafted"></param>
        /// <param name="forceCreation">if true force creation when exist</param>
        private List<long> UpdateAndCreateMachinablePart(List<NestPart> group, IEntity entDrafted, bool forceCreation)
        {
            List<long> result = new List<long>();
            // Multicut descriptions that already exist for the group's Guid, which every member of
            // the group shares.
            IEntityList entMachinable = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(ImplementedEntityTable.SOLROZO_MULTICUTFILEDESC
                                        , ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_PLM_PART_ID, ConditionOperator.Equal, group.First().Guid);
            entMachinable.Fill();

            // When none exist or forceCreation is set, one new description is made for each nested
            // part and linked to the piece definition Id. With forceCreation, any existing
            // descriptions are kept alongside the new ones.
            if (entMachinable.Count == 0 || forceCreation)
            {
                foreach (var nestedPart in group)
                {
                    IEntity entMachinablePart = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.CreateEntity(ImplementedEntityTable.SOLROZO_MULTICUTFILEDESC);
                    entMachinablePart.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_ACTCUT_ID, entDrafted.Id);
                    SaveNestPartOnMachinablePart(result, nestedPart, entMachinablePart);
                }
            }
            else
            {
                // Otherwise, each existing description is matched to a nested part by NestdetId
                // and updated. Unmatched descriptions are logged, and nested parts that lack a
                // description are not created here.
                List<int> nestdetIdFound = new List<int>();
                foreach (IEntity entMachinablePart in entMachinable)
                {
                    int nestdetId = entMachinablePart.GetFieldValueAsInt(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_NESTDETID);
                    NestPart nestedPart = group.FirstOrDefault(np => np.NestdetId == nestdetId);
                    if (nestedPart != null)
                    {
                        SaveNestPartOnMachinablePart(result, nestedPart, entMachinablePart);
                        nestdetIdFound.Add(nestdetId);
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Error, string.Format("SolrozoCamPartManager::UpdateAndCreateMachinablePart - no nested part found for NestedPartId = {0}", nestdetId));
                    }
                }

                // The missing-description error is logged only when at least one description
                // matched. For example, group NestdetIds 1, 2 and 3 against descriptions 1 and 2
                // logs it for 3.
                if (nestdetIdFound.Count > 0 && group.Select(np => np.NestdetId).Except(nestdetIdFound).Any())
                {
                    Log.WriteLog(LogEventType.Error, "SolrozoCamPartManager::UpdateAndCreateMachinablePart - some nested parts have no machinable part !");
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the nested part values on the machinable part, saves it and adds its identifier.
        /// </summary>
        /// <param name="result">the list of the saved identifiers</param>
        /// <param name="nestedPart"></param>
        /// <param name="entMachinable"></param>
        private void SaveNestPartOnMachinablePart(List<long> result, NestPart nestedPart, IEntity entMachinable)
        {
            try
            {
                // The nested values are written with NestdetId as the multicut quantity and saved.
                // Then the Guid, quantity, catalog flag and priority are set and saved again.
                AddNestPartValueOnMachinablePceIfExcist(nestedPart, entMachinable, encoder, nestedPart.NestdetId);
                entMachinable.Save();
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_PLM_PART_ID, nestedPart.Guid);
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_QUANTITY, nestedPart.Quantity);
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_CATALOGPART, nestedPart.IsCatalogPart);
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_PRIORITY, nestedPart.Priority);
                entMachinable.Save();
                // The Id is added only after both saves succeed.
                result.Add(entMachinable.Id);
            }
            catch (Exception e)
            {
                // On failure, the error is raised, the Id is not added, and the caller's loop goes
                // on.
                this.RaiseSolrozoCAMError(e.Message);
            }
        }

        /// <summary>
        /// Adds the nest part value on the machinable pce if excist.
        /// </summary>
        /// <param name="nestedPart"></param>
        /// <param name="entMachinable"></param>
        /// <param name="encoder"></param>
        /// <param name="nestedPartId"></param>
        private static void AddNestPartValueOnMachinablePceIfExcist(NestPart nestedPart, IEntity entMachinable, Encoder encoder, int? nestedPartId = null)
        {
            // Every text value is passed through ToASCII with the given encoder before it is
            // stored. Any exception is logged and rethrown for the caller to handle.
            try
            {
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_CONTRACTNAME, nestedPart.ContractName.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_CONTRACTDESCRIPT, nestedPart.ContractDescription.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_INSTALLNAME, nestedPart.ProjectName.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_CONTRACTDESCRIPTION, nestedPart.ProjectDescription.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_PARTDRAWINGNAME, nestedPart.DrawingName.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_ASSEMBLYNAME, nestedPart.AssemblyName.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_DRAFTPARTNAME, nestedPart.PartName.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_MATERIALNAME, nestedPart.MaterialName.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_PARTDESCRIPTION, nestedPart.Description.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_TRANSTRAITNAME, nestedPart.TreatmentName.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_GFINISH, nestedPart.FinishName.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_COMMENTINVAVNAME, nestedPart.Comment1.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_COMMENTINVAVNAME2, nestedPart.Comment2.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_COMMENTINVAVNAME4, nestedPart.Comment3.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_COMPAGEPRODNAME, nestedPart.Comment4.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_CUSTOMERNAME, nestedPart.CustomerName.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_COMMENTINVANAME, nestedPart.ProjectComment1.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_COMMENTINVANAME, nestedPart.ProjectComment2.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_COMMENTINVAVNAME3, nestedPart.ProjectComment3.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_ORIGINDATOUR, nestedPart.ProjectSource.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_ORIGINDATPAR, nestedPart.PartSource.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_PHASEAFFECTATION, nestedPart.PhaseName.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_INFOSREFNAME, nestedPart.JobName.ToASCII(encoder));//Ref Article
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_PREPARATIONDEGREE, nestedPart.PreparationDegree.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_EXECUTIONCLASS, nestedPart.ExecutionClass.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_LENGTHEXPO, nestedPart.LengthUnit.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_WIDTHEXPO, nestedPart.WidthUnit.ToASCII(encoder));
                entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_LISTEUTILNAME, nestedPart.ToolNameList.ToASCII(encoder));
                // The multicut quantity is set only when an Id is passed.
                // SaveNestPartOnMachinablePart passes NestdetId, and the other callers pass none.
                if (nestedPartId != null)
                    entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_MULTICUTFILEDESC_MULTICUTQTT, nestedPartId);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "AddNestPartValueOnMachinablePceIfExcist");
                throw e;
            }
        }

        /// <summary>
        /// Writes GapTop, GapBottom, GapLeft and GapRight to the X, Y, W and H supplement fields.
        /// Each UpdateEntityValue result is ORed with |=, so all four calls run and the result is
        /// true if any of them returned true.
        /// </summary>
        private bool UpdateMachinablePartProprieties(NestPart nestPart, IEntity machinablePiece)
        {
            bool result = false;
            result |= SolrozoCamBase.UpdateEntityValue(machinablePiece, ImplementedEntityField.SOLROZO_PIECEDEFS_SUPPLEMENT_X, nestPart.GapTop);
            result |= SolrozoCamBase.UpdateEntityValue(machinablePiece, ImplementedEntityField.SOLROZO_PIECEDEFS_SUPPLEMENT_Y, nestPart.GapBottom);
            result |= SolrozoCamBase.UpdateEntityValue(machinablePiece, ImplementedEntityField.SOLROZO_PIECEDEFS_SUPPLEMENT_W, nestPart.GapLeft);
            result |= SolrozoCamBase.UpdateEntityValue(machinablePiece, ImplementedEntityField.SOLROZO_PIECEDEFS_SUPPLEMENT_H, nestPart.GapRight);
            // The uniform gap flag is set when any gap changed or when GapType is 2; otherwise the
            // stored flag is kept.
            if (result || nestPart.GapType == 2)
            {
                result |= SolrozoCamBase.UpdateEntityValue(machinablePiece, ImplementedEntityField.SOLROZO_PIECEDEFS_SUPPLEMENT_UNIFORM, true);
            }
            return result;
        }

        /// <summary>
        /// Updates the referenceand machinable part with material properties.
        /// </summary>
        /// <param name="nestedPart">The nested part.</param>
        /// <param name="machinablePiece">The pce.</param>
        /// <returns></returns>
        private bool UpdateMachinablePartMaterialProperties(NestPart nestedPart, IEntity machinablePiece)
        {
            bool result = false;
            // Flipping is allowed when symmetry on either axis is allowed.
            bool authorizationFlipping = nestedPart.AllowSymX || nestedPart.AllowSymY;
            RotationAuthorization rotationAuthorization = RotationAuthorization.None;

            // The checks run in priority order: any rotation, then 90 degrees, then XY symmetry.
            // For example, AllowRotation90 and AllowSymXY both true give Quarter, and none of the
            // three gives None.
            if (nestedPart.AllowAnyRotation)
            {
                rotationAuthorization = RotationAuthorization.Any;
            }
            else if (nestedPart.AllowRotation90)
            {
                rotationAuthorization = RotationAuthorization.Quarter;
            }
            else if (nestedPart.AllowSymXY)
            {
                rotationAuthorization = RotationAuthorization.Half;
            }

            // The non-short-circuit | writes both fields even when the first update returns true.
            return result
                | SolrozoCamBase.UpdateEntityValue<long>(machinablePiece, ImplementedEntityField.SOLROZO_PIECEDEFS_ROTATIONAUTHORIZATION, (int)rotationAuthorization)
                | SolrozoCamBase.UpdateEntityValue<bool>(machinablePiece, ImplementedEntityField.SOLROZO_PIECEDEFS_AUTHORIZATIONFLIPPING, authorizationFlipping);
        }

        /// <summary>
        /// Updates the machinable part with the nested part values and quantity.
        /// </summary>
        /// <param name="entMachinable">The nested return part.</param>
        /// <param name="nestedPart"></param>
        /// <returns>
        /// true if the quantity is the one of the nested part
        /// </returns>
        private bool UpdateEntityWithNestPartProperties(IEntity entMachinable, NestPart nestedPart)
        {
            try
            {
                AddNestPartValueOnMachinablePceIfExcist(nestedPart, entMachinable, encoder);

                int quantity = entMachinable.GetFieldValueAsInt(ImplementedEntityField.SOLROZO_PIECEDEFS_QUANTITE);
                int producedQuantity = entMachinable.GetFieldValueAsInt(ImplementedEntityField.SOLROZO_PIECEDEFS_QUANTITE_PRODUITE);
                // Quantity rule, worked through. Stored 5 with nested 8 becomes 8. Stored 10,
                // produced 4, nested 7 gives 10 − 4 = 6 ≤ 7, so it becomes 7. Stored 10, produced
                // 1, nested 7 gives 9 > 7, so 10 is kept and false is returned.
                if (quantity < nestedPart.Quantity
                    || (quantity > nestedPart.Quantity && quantity - producedQuantity <= nestedPart.Quantity))
                {
                    entMachinable.SetFieldValue(ImplementedEntityField.SOLROZO_PIECEDEFS_QUANTITE, nestedPart.Quantity);
                }
                // The entity is saved whether or not the quantity changed, so the nested values
                // written above persist.
                entMachinable.Save();

                return entMachinable.GetFieldValueAsInt(ImplementedEntityField.SOLROZO_PIECEDEFS_QUANTITE) == nestedPart.Quantity;
            }
            catch (Exception e)
            {
                // The error is raised with the part name, and false is returned, which makes
                // PartUpdateItemList return false.
                RaiseSolrozoCAMError(nestedPart.PartName + " : " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Gets the custom fields.
        /// </summary>
        /// <returns></returns>
        private List<ISolrozoCamCustomField> GetCustomFields()
        {
            // The list is applied to both the machinable part table and the reference table by
            // CheckCustomFields. Each entry gives a field name, description, type and editable and
            // visibility settings, and two entries also pass a unit label.
            return new List<ISolrozoCamCustomField>
            {
                new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_CONTRACTNAME
                    , "The Contract number.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_COMMENTINVANAME
                    , "The first comment of the invoice.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_COMMENTINVAVNAME
                    , "The first comment on invoice.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_COMMENTINVAVNAME2
                    , "The second comment on invoice.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_COMMENTINVAVNAME3
                    , "The third comment on invoice.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_COMMENTINVAVNAME4
                    , "The fourth comment on invoice.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_COMPAGEPRODNAME
                    , "The production campaign.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_CONTRACTDESCRIPTION
                    , "The order description.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_PARTDRAWINGNAME
                    , "The part drawing name.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_PARTDESCRIPTION
                    , "The part description.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_GFINISH
                    , "The finish name.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_MATERIALNAME
                    , "The material name.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_LENGTHEXPO
                    , "The length of expo.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_WIDTHEXPO
                    , "The width of expo.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_ORIGINDATOUR
                    , "Integration order entities.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_ORIGINDATPAR
                    , "Integration an item data entity.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_INFOSREFNAME
                    , "The refference information (company information)", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_DRAFTPARTNAME
                    , "Le nom du pièce final qui a été déposé", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_ASSEMBLYNAME
                    , "Le nom de l'ensemble de la pièce", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_CUSTOMERNAME
                    , "The customer name.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_CUTJOB_TREATMENTNAME
                    , "Name of the heat-treatment.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_PHASEAFFECTATION
                    , "Assignment installation phase.", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_PROJECTSOURCE
                    , "Source of the item data", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_PARTSOURCE
                    , "Source of the part", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_CUTJOB_JOBNAME
                    , "Title of the part", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_LISTTOOLS
                    , "Reference tools"
                    , FieldDescriptionType.String
                    , FieldDescriptionEditableType.NoEditable
                    , FieldDescriptionVisibilityType.Visible
                    , UnitConverter.sLibUnit() //Dans le cas où le résultat du calcul est à afficher en fonction de l’unité de l’utilisateur(et que ça varie dans la base de données).
                    )
                 , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_MULTICUTQTT
                    , "Reserved for Fabrikam."
                    , FieldDescriptionType.String
                    , FieldDescriptionEditableType.NoEditable
                    , FieldDescriptionVisibilityType.Visible
                    , UnitConverter.sLibUnit() //Dans le cas où le résultat du calcul est à afficher en fonction de l’unité de l’utilisateur(et que ça varie dans la base de données).
                    )
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_PROJECTNAME
                    , "The project name", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
                , new SolrozoCamCustomField(ImplementedEntityField.SOLROZO_PIECEDEFS_COMMENTINVANAME3
                    , "The third comment.", FieldDescriptionType.TASK_PARAMS, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
            };
        }

        /// <summary>
        /// Writes the preview of the entity in the preview file.
        /// </summary>
        /// <param name="previewFile">The preview file.</param>
        /// <param name="referenceManager"></param>
        /// <param name="entity">The entity.</param>
        /// <returns>true if the preview is written</returns>
        private bool Renderer(string previewFile, IActcutReferenceManager referenceManager, IEntity entity)
        {
            bool result = false;
            // The existing file is deleted first, so when false is returned no preview file is
            // left at that path.
            if (System.IO.File.Exists(previewFile))
            {
                System.IO.File.Delete(previewFile);
            }
            if (entity != null && entity.Id >= 0)
            {
                // The path is passed by ref, so the call may change it, but that change stays
                // local to this method.
                entity.GetFieldValueInFile("_PREVIEW", ref previewFile);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Gets the action setting the geometry of the machinable part as default.
        /// </summary>
        /// <param name="actcutRM">The reference manager.</param>
        /// <returns></returns>
        private Action<int> AutoLaunchMachining(IActcutReferenceManager actcutRM)
        {
            // The closure captures this and the given reference manager. The context is read when
            // the callback runs, not when it is created, and the machinable part is fetched by Id
            // from the machinable part table.
            return solrozoPceId =>
            {
                Log.WriteLog(LogEventType.Info, string.Format("SolrozoCamPartManager::AutoLaunchMachining with machinable part Id [{0}]", solrozoPceId));
                IEntity machinablePart = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntity(solrozoPceId, fieldMachinablePrt);
                // The part's geometry is set as default with both flags false.
                actcutRM.SetMachinablePartGeometryAsDefault(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), machinablePart, false, false);
            };
        }

        #endregion

        #endregion Methodes
    }
}
