/*
 * Exports CAD parts and offcuts into the nesting workspace for one cutting machine, keeps their
 * nesting and production data in sync, and deletes them again. It works through a context and a
 * cutting machine that must both be set before most calls: the context gives the entity manager
 * and transactions, and the machine id filters every workspace query. Part export finds or creates
 * a reference and a machinable part, then hands drawing to a lazily created drafter and rewrites
 * an EMF preview from the entity's SVG. Production calls copy nest-part data onto exported parts
 * and create or update the parts to produce.
 */
using Solrozo.BaseUI.ErrorMessage;
using Solrozo.NetKernel;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using Actcut.ActcutModelManager;
using Wpm.Implement.Manager;
using Actcut.NestingManager;
using Wpm.Schema.Kernel;
using System.IO;
using Actcut.ResourceManager;
using ValvoNia.Cad.Geometry.Geometry3D;
using Math = System.Math;
using ExportPartAction = Jalvavel.Solrozo.Base.SolrozoCamConstants.Drafter.ExportPartAction;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation;

public class SolrozoCamPartManager : SolrozoCamBase, ISolrozoCamPartManager
{
    #region Data
    #region Constants
    /// <summary>
    /// Serves both as the entity type queried in FindReference and as the field on a part to
    /// produce that links it to its exported part.
    /// </summary>
    private const string FLD_COMPONENT_REFERENCE = "_REFERENCE";
    private const string FLD_COMPONENT_NAME = "_NAME";
    /// <summary>
    /// Written on a reference when it is created or gets a new machinable part, so the reference
    /// records which cut machine it was last set up for.
    /// </summary>
    private const string FLD_COMPONENT_DEFAULT_CUT_MACHINE_TYPE_ID = "_DEFAULT_CUT_MACHINE_TYPE";
    private const string FLD_COMPONENT_MATERIAL_ID = "_MATERIAL";

    private const string FLD_MACHINABLE_PART = "_MACHINABLE_PART";
    /// <summary>
    /// Read on each machinable part in GetOrCreateMachinablePartId to keep only the ones bound to
    /// the current cut machine.
    /// </summary>
    private const string FLD_MACHINABLE_PART_CUT_MACHINE_TYPE_ID = "_CUT_MACHINE_TYPE";
    private const string FLD_MACHINABLE_PART_REFERENCE_PART_ID = "_TO_PRODUCE_REFERENCE";
    private const string FLD_MACHINABLE_PART_PREPARATION = "_PREPARATION";
    private const string FLD_MACHINABLE_PART_NESTED_REFERENCE = "_NESTED_REFERENCE";
    private const string FLD_MACHINABLE_PART_SHEET = "_SHEET";
    #endregion
    #region Fields

    private ISolrozoCamContext _solrozoCamContext;
    /// <summary>
    /// Its Id filters every workspace query here and is passed to the drafter, so it must be set
    /// before PartList, Drafter or any export call is used.
    /// </summary>
    private SolrozoCamCuttingMachine _solrozoCamCuttingMachine;
    /// <summary>
    /// Cache filled again on each read of PartList; nothing else reads it.
    /// </summary>
    private List<SolrozoCamPart> _partList;
    private ISolrozoCamDrafter _drafter;
    private SolrozoCamUtil _solrozoCamUtil;
    /// <summary>
    /// Copied onto the drafter at the start of each Cam3D export so the drafter runs with the same
    /// setting.
    /// </summary>
    private bool _customizedMethod = false;
    #endregion
    #endregion
    #region Properties

    public ISolrozoCamContext SolrozoCamContext
    {
        get { return _solrozoCamContext; }
        set { _solrozoCamContext = value; }
    }

    public SolrozoCamCuttingMachine SolrozoCamCuttingMachine
    {
        get { return _solrozoCamCuttingMachine; }
        set { _solrozoCamCuttingMachine = value; }
    }

    /// <summary>
    /// Created on first use; the drafter takes its bin path and PartExportFromCam3D reads its
    /// version for the patch check.
    /// </summary>
    private SolrozoCamUtil SolrozoCamUtil
    {
        get
        {
            if (_solrozoCamUtil == null)
            {
                _solrozoCamUtil = new SolrozoCamUtil();
            }
            return _solrozoCamUtil;
        }
    }

    /// <summary>
    /// Built once, on first access, from the util bin path, the context model id and the cutting
    /// machine id converted to int. Context and machine must be set before this first access, and
    /// later changes to either do not rebuild the drafter.
    /// </summary>
    public ISolrozoCamDrafter Drafter => _drafter ?? (_drafter = new V413.R1.Drafter.SolrozoCamDrafter(SolrozoCamUtil.SolrozoCamBinPath, SolrozoCamHelper.ToContext(_solrozoCamContext.Context).Model.Id32, Convert.ToInt32(_solrozoCamCuttingMachine.Id)));

    /// <summary>
    /// Runs a fresh query on every read: it loads all exported parts whose workspace field equals
    /// the current machine id and wraps each as a SolrozoCamPart of id and default value. It
    /// returns null while no context is set.
    /// </summary>
    public List<SolrozoCamPart> PartList
    {
        get
        {
            if (_solrozoCamContext != null)
            {
                IEntityList partList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("/WorkspaceSolrozoCam/ExportedPart", ComponentCommon._FLD_PART_WS, ConditionOperator.EqualTo, _solrozoCamCuttingMachine.Id);
                partList.Fill();

                _partList = partList.Select(item => new SolrozoCamPart(item.Id, item.DefaultValue)).ToList();
                return _partList;
            }
            return null;
        }
    }

    public bool CustomizedMethod { get => _customizedMethod; set => _customizedMethod = value; }

    #endregion
    #region Constructor

    /// <summary>
    /// Leaves context and machine null; set both properties before calling any method that queries
    /// the workspace.
    /// </summary>
    public SolrozoCamPartManager()
    {
    }

    /// <summary>
    /// Chains to the context constructor first, then stores the machine.
    /// </summary>
    public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
       : this(solrozoCamContext)
    {
        _solrozoCamCuttingMachine = solrozoCamCuttingMachine;
    }

    public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext) : this()
    {
        _solrozoCamContext = solrozoCamContext;
    }
    #endregion

    #region Detailing methods

    /// <summary>
    /// Returns true when the part is drawn or an already valid machinable part is reused; material,
    /// condition, cut machine or profile lookups that fail return false early. partTools stays null
    /// unless a drawing step fills it.
    /// </summary>
    public bool PartExportFromCam3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, Cam3D partCam3D, ExportPartAction partAction, string partGuid, string previewFile, SolrozoCamDrafterToolingGrants toolingGrants, string materialCodeName, List<StartingPoint> bradavanStartingPoints, out List<RemoteTool> partTools)
    {
        partTools = null;
        bool ret = false;
        SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(_solrozoCamContext);

        IActcutReferenceManager partReferenceManager = null;
        // The machine is looked up through the manager by this instance's machine id; with no
        // matching cut machine there is nothing to export to.
        ICutMachine actcutCutMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(_solrozoCamCuttingMachine.Id));
        if (actcutCutMachine != null)
        {
            partReferenceManager = ActcutReferenceManager.Create();
        }
        else
        {
            return ret;
        }
        // Only the first part's profile is used; its thickness, together with the material code,
        // picks the material entity.
        Profile profile = partCam3D.ProjectStructure.Parts.GetFirst()?.GetProfile();
        if (profile == null)
            return ret;

        IEntity materialEntity = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(materialCodeName, profile.GetThickness(), true, false)
);
        if (materialEntity == null)
            return ret;

        // The default condition for this material on the machine is passed on when a machinable
        // part has to be created; without it the export stops.
        IEntity condition = actcutCutMachine.CutMachineInfo.GetDefaultCondition(materialEntity);
        if (condition == null)
            return ret;

        //Récupère la Pce existante ou en créé une nouvelle
        long component_id = -1;

        // Looks for a reference with this guid and material; null means none exists yet for this
        // material.
        IEntity entityReference = FindReference(partGuid, materialEntity.Id);
        Drafter.CustomizedMethod = CustomizedMethod;

        // Built once here and handed to the drafter, which calls it with a machinable part id to
        // make that part's geometry the default.
        Action<int> updateGeometry = CreateUpdateDefaultGeometryAction(partReferenceManager);

        // GetReference if export new part else create new if necessary
        if (partAction == ExportPartAction.Create || (partAction == ExportPartAction.Update && entityReference == null))
        {
            if (partAction == ExportPartAction.Update)
            {
                if (entityReference == null)
                {
                    // A materialId of -1 makes FindReference match on the guid alone, so a
                    // reference stored under another material is found here.
                    entityReference = FindReference(partGuid, -1);

                    if (entityReference != null)
                    {
                        // Set actcut reference material when temp reference
                        Transaction transaction = (Transaction)SolrozoCamHelper.ToContext(_solrozoCamContext.Context).CreateTransaction();
                        // DoPreparation is set so the material change also prepares the machinable
                        // parts that the call returns for saving.
                        ChangeReferenceMaterialData data = new ChangeReferenceMaterialData();
                        data.MaterialId = materialEntity.Id;

                        data.DoPreparation = true;
                        IList<IEntity> machinablePartsToSave = null;
                        IErrorMessageList error = null;
                        partReferenceManager.ChangeReferenceMaterial(transaction, entityReference, data, ref machinablePartsToSave, ref error);

                        // ChangeReferenceMaterial fills the list; when it leaves it null, nothing
                        // is saved here.
                        if (machinablePartsToSave != null)
                        {
                            foreach (var item in machinablePartsToSave)
                            {
                                partReferenceManager.SaveMachinablePart(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), item, true);
                            }
                        }

                        // Saved after the machinable parts so the material change and their saves
                        // go out together.
                        transaction.Save();
                    }
                }
            }

            if (entityReference != null)
            {
                double partLength = entityReference != null ? entityReference.GetFieldValueAsDouble(SolrozoCamNames._FLD_REFERENCE_LENGTH) : 0;
                double partWidth = entityReference != null ? entityReference.GetFieldValueAsDouble(SolrozoCamNames._FLD_REFERENCE_WIDTH) : 0;

                // Set actcut reference material if invalid part
                bool forceUpdateReferenceMaterial = false;

                // A length or width under 0.01 counts as zero; for example a reference of 0.004 by
                // 120 is treated as invalid and redrawn.
                if (Math.Abs(partLength - 0) < 0.01                // part zero length
                    || Math.Abs(partWidth - 0) < 0.01)              // part zero width
                {
                    forceUpdateReferenceMaterial = true;
                }

                // A reference last set up for another cut machine must get a machinable part for
                // this one, so it is redrawn as well.
                if (entityReference.GetFieldValueAsLong("_CUTMACHINE") != SolrozoCamCuttingMachine.Id)
                {
                    forceUpdateReferenceMaterial = true;
                }
                else
                {
                    // Check also the machinable part dimensions
                    IEntity machinablePart = SolrozoCamHelper.ToEntity(FindMachinablePart(partGuid, SolrozoCamCuttingMachine.Id));
                    // The reference looks valid, so the machinable part for this machine is
                    // checked with the same 0.01 threshold; a missing one reads as 0 by 0 and
                    // forces a redraw.
                    partLength = machinablePart != null ? machinablePart.GetFieldValueAsDouble(SolrozoCamNames._FLD_REFERENCE_LENGTH) : 0;
                    partWidth = machinablePart != null ? machinablePart.GetFieldValueAsDouble(SolrozoCamNames._FLD_REFERENCE_WIDTH) : 0;

                    if (Math.Abs(partLength - 0) < 0.01 || Math.Abs(partWidth - 0) < 0.01)
                    {
                        forceUpdateReferenceMaterial = true;
                    }
                }

                if (forceUpdateReferenceMaterial)
                {
                    // Redraws through the reference: it gets or creates the machinable part for
                    // this machine and draws the Cam3D data onto it.
                    ret = PartExportFromReference(partGuid, partCam3D, toolingGrants, bradavanStartingPoints, partReferenceManager, entityReference, out component_id, out partTools, actcutCutMachine.MachineEntity, condition);
                }
                else
                {
                    // A valid existing part is reused as is; its machinable part for this machine
                    // gives the id.
                    IEntity existingPart = SolrozoCamHelper.ToEntity(FindMachinablePart(partGuid, SolrozoCamCuttingMachine.Id));
                    component_id = existingPart != null ? existingPart.Id32 : -1;
                    ret = true;
                }

            }
            else
            {
                // Create missing reference and machinable part
                entityReference = CreateMachinableSolrozoCamPartFromGuid(partGuid, materialEntity, actcutCutMachine.MachineEntity, partReferenceManager, condition);

                // The last argument is false here and true in PartExportFromReference, the only
                // difference between the two drawing calls.
                ret = Drafter.DrawPart(_solrozoCamContext.Context, entityReference.Id32, partCam3D, toolingGrants, bradavanStartingPoints, updateGeometry, out partTools, false);

                // Refreshed so fields written by the drafter are read back before the id is taken.
                entityReference.Refresh();
                component_id = entityReference.Id32;

                // The drafter's own length and width after drawing decide success; either below
                // 0.01 makes the export report false although the entities exist.
                if (Math.Abs(Drafter.Length - 0) < 0.01 || Math.Abs(Drafter.Width - 0) < 0.01)
                {
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Technical, $"New machinable part with guid '{partGuid}' was created. It will be invalid at the first time.");
                    ret = false;
                }
            }
        }
        else
        {
            ret = PartExportFromReference(partGuid, partCam3D, toolingGrants, bradavanStartingPoints, partReferenceManager, entityReference, out component_id, out partTools, actcutCutMachine.MachineEntity, condition);
        }

        // The id comes from either the new or the reused machinable part; it stays -1 when no
        // machinable part was found or created, and the later steps then work on a missing entity.
        IEntity operation = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(component_id, ComponentCommon._ENT_MACHINABLE_PART);

        bool applyPatches = false;

        // The chamfer patch runs only for version 4.1.0 with a revision below 2891; every other
        // version skips it.
        if (SolrozoCamUtil.Version.Major == 4 && SolrozoCamUtil.Version.Minor == 1 && SolrozoCamUtil.Version.Build == 0 && SolrozoCamUtil.Version.Revision < 2891)
        {
            applyPatches = true;
        }

        if (applyPatches)
        {
            List<PartChamfer> pceChamfer = partCam3D.Toolings.Parts.Chamfers;
            if (operation != null && pceChamfer != null && pceChamfer.Count > 0)
            {
                // Moves the DPR field into the DPR2 field through a temporary file, because the
                // field API reads and writes field content as files; the file is deleted
                // afterwards.
                string temFile = Path.GetTempFileName();
                operation.GetFieldValueInFile("_MACHINABLE_PART_DPR", ref temFile);
                operation.SetFieldValueFromFile("_MACHINABLE_PART_DPR2", temFile);
                operation.Save();
                operation.Refresh();
                File.Delete(temFile);
            }
        }

        // Runs even when ret is false, so the preview always reflects the current state of the
        // machinable part.
        UpdatePreview(previewFile, partReferenceManager, operation);

        // Result done
        return ret;
    }

    /// <summary>
    /// Unlike the Cam3D export, the thickness is given by the caller and a quality is found or
    /// created from the material code. Returns true when at least one created element gets its
    /// chamfers prepared.
    /// </summary>
    public bool PartExportFrom3DFile(ISolrozoCamCuttingMachineManager cuttingMachineManager, string fileName, string partGuid, double partThickness, string previewFile,
        string materialCodeName, out List<RemoteTool> partTools)
    {
        partTools = null;
        bool ret = false;

        // Get cutmachine actcut from Solrozo.Cam cut machine id
        ICutMachine actcutCutMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(_solrozoCamCuttingMachine.Id));
        if (actcutCutMachine == null)
            return ret;

        SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(_solrozoCamContext);

        IEntity materialEntity = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(materialCodeName, partThickness, true, false));
        if (materialEntity == null)
            return ret;

        IEntity quality = materialManager.FindOrCreateQuality(materialCodeName);
        if (quality == null)
            return ret;

        IEntity condition = actcutCutMachine.CutMachineInfo.GetDefaultCondition(materialEntity);
        if (condition == null)
            return ret;

        IActcutReferenceManager actcutReferenceManager = ActcutReferenceManager.Create();
        // One 3D file can yield several (reference, machinable part) pairs; each is saved and
        // processed in turn.
        var multipleElements = actcutReferenceManager.CreateReferenceFrom3DFile(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), partGuid, fileName, quality, actcutCutMachine.MachineEntity, condition);
        if (multipleElements != null && multipleElements.Count() > 0)
        {
            foreach (var newEntity in multipleElements)
            {
                var reference = newEntity.Item1;
                var solrozoCamPce = newEntity.Item2;

                actcutReferenceManager.SaveMachinablePart(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), solrozoCamPce, true);

                Action<int> updateGeometry = CreateUpdateDefaultGeometryAction(actcutReferenceManager);

                // Each successful element rewrites the same preview file and overwrites partTools,
                // so the last successful one is what the caller gets.
                if (Drafter.PrepareChanfer(_solrozoCamContext.Context, reference.Id32, updateGeometry, out partTools))
                {
                    UpdatePreview(previewFile, actcutReferenceManager, reference);
                    ret = true;
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Uses a new reference manager for the preview export; the result is UpdatePreview's.
    /// </summary>
    public bool PartExportPreview(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity resultPart, string emfFile)
    {
        IActcutReferenceManager actcutReferenceManager = ActcutReferenceManager.Create();
        return UpdatePreview(emfFile, actcutReferenceManager, SolrozoCamHelper.ToEntity(resultPart));
    }

    /// <summary>
    /// A cutMachineId of -1 means the current machine. It first tries an exact name match on that
    /// machine's exported parts and returns the first machinable part of the first match. Otherwise
    /// it scans all of the machine's exported parts for a case-insensitive default value match. The
    /// result is always a wrapper, so callers unwrap it and test for null.
    /// </summary>
    public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindMachinablePart(string partName, long cutMachineId = -1)
    {
        IEntityList entityList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("/WorkspaceSolrozoCam/ExportedPart", LogicOperator.And,
                                                                                                              ComponentCommon._FLD_PART_WS, ConditionOperator.EqualTo, cutMachineId == -1 ? _solrozoCamCuttingMachine.Id : cutMachineId,
                                                                                                              ComponentCommon._FLD_PART_NAME, ConditionOperator.EqualTo, partName);
        entityList.Fill();

        if (entityList.Count > 0)
        {
            // Search Reference and get list ExportedPart
            var actcutReferenceManager = ActcutReferenceManager.Create();
            var referenceEntity = entityList.First();
            // The matched exported-part entity is passed as the reference; only its first
            // machinable part is returned, even if there are several.
            var listExportedPartFromRef = actcutReferenceManager.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), referenceEntity);
            return new ImplementationSolrozoCam.Entity(listExportedPartFromRef.FirstOrDefault());
        }

        IEntityList exportedPartList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("/WorkspaceSolrozoCam/ExportedPart", ComponentCommon._FLD_PART_WS, ConditionOperator.EqualTo, cutMachineId == -1 ? _solrozoCamCuttingMachine.Id : cutMachineId);
        exportedPartList.Fill();

        // ToUpperInvariant on both sides makes "Plate-A1" match "PLATE-a1"; a null default value
        // or partName would throw here.
        return new ImplementationSolrozoCam.Entity(exportedPartList.FirstOrDefault(item => item.DefaultValue.ToUpperInvariant() == partName.ToUpperInvariant()));
    }

    /// <summary>
    /// Returns the ids of the parts to produce created or updated. Nest parts are grouped by guid,
    /// so one exported part is handled once for all the sheets it was nested on.
    /// </summary>
    public List<long> PartSendToProduction(List<NestPart> nestParts, string plmUserName, bool validPrep, bool forceCreation)
    {
        List<long> result = new List<long>();
        List<long> listProcessed_NESTED_REFERENCE = new List<long>();

        // Verify allowed files
        if (nestParts != null && nestParts.Count > 0)
        {
            // Regroup all parts nested on different sheets
            foreach (var gnp in nestParts.GroupBy(np => np.Guid))
            {
                // Only the first nest part of each group supplies the data copied onto the
                // exported part and the gap and rotation settings; the whole group goes to
                // CreatePartsToProduce.
                var np = gnp.First();
                bool exportedPartSaved = false;
                IEntity piece = null;

                IEntityList pieceList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("/WorkspaceSolrozoCam/ExportedPart", ComponentCommon._FLD_GUID, ConditionOperator.EqualTo, np.Guid);

                pieceList.Fill();

                if (pieceList != null && pieceList.Count > 0)
                {
                    piece = pieceList.FirstOrDefault();

                    // Keeps the same exported part from being copied and saved twice in one call.
                    if (!listProcessed_NESTED_REFERENCE.Contains(piece.Id))
                    {
                        try
                        {
                            // Alter Entity
                            CopyMachinablePartData(np, piece, encoder);

                            piece.Save();

                            listProcessed_NESTED_REFERENCE.Add(piece.Id);
                            exportedPartSaved = true;
                        }
                        catch (Exception e)
                        {
                            RaiseSolrozoCAMError(e.Message);
                        }
                    }

                    // When the copy or save failed the error is raised, but no parts to produce
                    // are created for this guid.
                    if (exportedPartSaved)
                    {
                        result.AddRange(CreatePartsToProduce(gnp.ToList(), piece, forceCreation));
                    }

                    IEntity machinablePart = SolrozoCamHelper.ToEntity(FindMachinablePart(np.Guid, -1));
                    if (machinablePart != null)
                    {
                        // The single | makes both updates run even when the first reports a
                        // change; the part is saved only if either did.
                        if (UpdateGapParameters(np, machinablePart) | UpdateAllowRotationAndXYSym(np, machinablePart))
                        {
                            machinablePart.Save();
                        }
                    }

                    if (validPrep)
                    {
                        IEnumerable<IEntity> listMachinableParts = null;
                        IActcutReferenceManager actcutRM = ActcutReferenceManager.Create();
                        listMachinableParts = actcutRM.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), piece);

                        if ((listMachinableParts != null) && (listMachinableParts.Count() > 0))
                        {
                            foreach (IEntity item in listMachinableParts)
                            {
                                // Every other machinable part of the exported part is saved again
                                // with the true flag; the one just updated is skipped by id, and
                                // -1 stands in when none was found.
                                if ((machinablePart == null ? -1 : machinablePart.Id32) != item.Id32)
                                    actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), item, true);
                            }
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Removes only the machinable-part step and only entries nested on this machine's sheet;
    /// results are combined with &amp;=.
    /// </summary>
    public bool PartRemoveListFromProduction(List<NestPart> nestParts)
    {
        bool ret = true;
        if (nestParts != null && nestParts.Count > 0)
        {
            nestParts.ForEach(part => ret &= DeleteMachinablePart(part.Guid, PartStep.MachinablePart, true));
        }

        return ret;
    }

    /// <summary>
    /// Processing continues past failures: a guid with no exported part, or a quantity that ends up
    /// different from the nest part's, makes the result false.
    /// </summary>
    public bool PartUpdateItemList(List<NestPart> nestParts)
    {
        bool ret = true;
        if (nestParts != null && nestParts.Count > 0)
        {
            foreach (var np in nestParts)
            {
                IEntityList pieceList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList($"/WorkspaceSolrozoCam/ExportedPart", ComponentCommon._FLD_GUID, ConditionOperator.EqualTo, np.Guid);
                pieceList.Fill();

                IEntity piece = pieceList.FirstOrDefault();
                if (piece == null)
                {
                    ret = false;
                    continue;
                }

                ret &= UpdateEntityNestingData(piece, np);
            }
        }
        return ret;
    }


    /// <summary>
    /// Collects the ids of all exported parts for each distinct guid; a guid that matches several
    /// exported parts adds all of them.
    /// </summary>
    public List<long> GetListFromNestPart(List<NestPart> nestParts)
    {
        var result = new List<long>();

        // Verify allowed files
        if (nestParts != null && nestParts.Count > 0)
        {
            foreach (string Guid in nestParts.Select(part => part.Guid).Distinct())
            {
                IEntityList pieceList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList($"/WorkspaceSolrozoCam/ExportedPart", ComponentCommon._FLD_GUID, ConditionOperator.EqualTo, Guid);
                pieceList.Fill();

                foreach (var entity in pieceList)
                {
                    if (entity != null)
                    {
                        result.Add(entity.Id);
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Loads each id as a part entity; ids with no entity are skipped, so the result can be shorter
    /// than the input.
    /// </summary>
    internal List<IEntity> GetEntityListFromGuid(List<long> partToProduceRefList)
    {
        var result = new List<IEntity>();

        // Verify allowed files
        if (partToProduceRefList != null && partToProduceRefList.Count > 0)
        {
            foreach (var entityId in partToProduceRefList)
            {
                IEntity entity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(entityId, ComponentCommon._ENT_PART);
                if (entity != null)
                {
                    result.Add(entity);
                }
            }
        }
        return result;
    }
    #region Delete parts

    /// <summary>
    /// A null list throws at the foreach; each guid is deleted with every step and no workspace
    /// filter.
    /// </summary>
    public bool PartRemoveList(List<string> partGuidList)
    {
        bool ret = true;

        foreach (string partGuid in partGuidList)
        {
            ret &= DeleteMachinablePart(partGuid);
        }

        return ret;
    }

    public bool DeleteMachinablePartBase(string partName)
    {
        return DeleteMachinablePart(partName);
    }

    /// <summary>
    /// partStep: all, 1 nested, 2 exportedPart, 4 machinablePart (048's Reference, MachinablePart, ToProduce)
    /// </summary>
    /// <param name="partName"></param>
    /// <param name="partStep"></param>
    /// <returns></returns>
    public bool DeleteMachinablePart(string partName, PartStep partStep = PartStep.All, bool filterOnWS = false)
    {
        // Every machinable part with this guid is processed on its own, with its own transaction.
        IEntityList entityPartList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(ComponentCommon._ENT_MACHINABLE_PART,
                                                                                                                  ComponentCommon._FLD_GUID, ConditionOperator.EqualTo, partName);
        entityPartList.Fill();

        foreach (var entityPart in entityPartList)
        {
            // if specified, keep only the ismachinablepart based on the WS
            if (filterOnWS)
            {
                // With filterOnWS, only machinable parts whose implemented entity is nested on a
                // sheet whose id equals the current machine id are deleted; the rest are skipped.
                IEntity entityNestedSolrozoCamSheet = entityPart.ImplementedEntity?.GetFieldValueAsEntity("_NESTED_SHEET");
                if (entityNestedSolrozoCamSheet == null || entityNestedSolrozoCamSheet.Id != _solrozoCamCuttingMachine.Id)
                    continue;
            }

            // Each of the following lists is built for every entry but filled only when its step
            // bit is set, so the delete loops below act only on the chosen steps.
            IEntityList entityCuttingPathList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(ComponentCommon._ENT_MACHINABLE_PART,
                                                                                                                            ComponentCommon._FLD_GUID, ConditionOperator.EqualTo, partName);

            if ((partStep & PartStep.ToProduce) == PartStep.ToProduce)
                entityCuttingPathList.Fill(); // fill entity list with no filter
            
            IEntityList nestedPartList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("/WorkspaceSolrozoCam/NestedPart",
                                                                                                                       ComponentCommon._FLD_WS_MACHINABLE_PART, ConditionOperator.EqualTo, entityPart.ImplementedEntityId);
            IEntityList implementedPartList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(ComponentCommon._ENT_CUTTING_PATH,
                                                                                                                            ComponentCommon._FLD_WS_MACHINABLE_PART, ConditionOperator.EqualTo, entityPart.ImplementedEntityId);
            if ((partStep & PartStep.MachinablePart) == PartStep.MachinablePart)
            {
                nestedPartList.Fill(); // fill entity list with no filter
                implementedPartList.Fill();
            }
            
            // Exported parts are matched through the machinable part's workspace link field, not
            // through the guid.
            IEntityList entityExportedPartList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("/WorkspaceSolrozoCam/ExportedPart",
                                                                                                                              ComponentCommon._FLD_WS_MACHINABLE_PART, ConditionOperator.EqualTo, entityPart.GetFieldValue(ComponentCommon._FLD_WS_MACHINABLE_PART));
            if ((partStep & PartStep.Reference) == PartStep.Reference)
                entityExportedPartList.Fill(); // fill entity list with no filter

            // All deletions for this machinable part are committed in one save, nested parts first
            // and exported parts last.
            ITransaction transaction = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).CreateTransaction();
            foreach (var item in nestedPartList)
            {
                transaction.DeleteEntity(item);
            }

            foreach (var item in entityCuttingPathList)
            {
                transaction.DeleteEntity(item);
            }
            foreach (var item in implementedPartList)
            {
                transaction.DeleteEntity(item);
            }
            foreach (var item in entityExportedPartList)
            {
                transaction.DeleteEntity(item);
            }

            transaction.Save();
        }

        // Returns true in every path; deletion failures are not reported through the result.
        return true;
    }

    #endregion
    #region Parts Toolings management

    /// <summary>
    /// Returns null when no guid is given or no part has tools; otherwise it maps each guid that
    /// has tools to its merged tool list. Guids with no machinable part or a non-positive id are
    /// skipped.
    /// </summary>
    public Dictionary<string, List<RemoteTool>> GetPartListTools(string[] partGuidList)
    {
        Dictionary<string, List<RemoteTool>> result = null;

        // Verify parameters are number
        if (partGuidList != null && partGuidList.Count() > 0)
        {
            List<RemoteTool> bradavanTools;
            int index = 0;

            // Check all id counting to array idLenght
            do
            {
                // The do-while is entered only after the non-empty check, so index 0 always
                // exists.
                string partGuid = partGuidList[index];

                // Get the machinable part solrozo cam
                IEntity machinablePieceSolrozoCam = SolrozoCamHelper.ToEntity(FindMachinablePart(partGuid, -1));

                // Get the tools used for the machinablePceSolrozoCam
                if (machinablePieceSolrozoCam != null && machinablePieceSolrozoCam.Id32 > 0)
                {
                    bradavanTools = Drafter.GetPartListTools(_solrozoCamContext.Context, machinablePieceSolrozoCam.Id32);

                    // The return dictionary
                    if (bradavanTools != null && bradavanTools.Count > 0)
                    {
                        if (result == null)
                            result = new Dictionary<string, List<RemoteTool>>();

                        // Iterate on each result
                        foreach (var toolSource in bradavanTools)
                        {
                            if (!result.ContainsKey(partGuid))
                            {
                                result.Add(partGuid, new List<RemoteTool>());
                            }

                            // A tool code that repeats for one part keeps its first Qty and adds
                            // the Qty of each extra occurrence.
                            var tool = result[partGuid].Where(existingTool => existingTool.Code == toolSource.Code).FirstOrDefault();
                            if (tool == null)
                            {
                                tool = new RemoteTool { Code = toolSource.Code, Libelle = toolSource.Libelle, Qty = toolSource.Qty };

                                result[partGuid].Add(tool);
                            }
                            else
                            {
                                tool.Qty += toolSource.Qty;
                            }
                        }
                    }
                }

                index++;
            }
            while (index < partGuidList.Length);
        }

        return result;
    }
	#endregion
    #endregion
    #region CustomFields Management

    /// <summary>
    /// Machinable part fields are created only when the part fields succeed; the second result is
    /// returned.
    /// </summary>
    public bool CheckCustomFields(bool fixError)
    {
        // The same field list is checked on both entity types; fixError is passed through to
        // CreateCustomFields.
        Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context = _solrozoCamContext.Context;
        List<ISolrozoCamCustomField> listCustom = CreateListCustomFields();
        if (CreateCustomFields(context, ComponentCommon._ENT_PART, listCustom, fixError))
        {
            return CreateCustomFields(context, ComponentCommon._ENT_MACHINABLE_PART, listCustom, fixError);
        }

        return false;
    }

    /// <summary>
    /// Returns the outcome of the drafter's rotation; false when the offcut is not found.
    /// </summary>
    public bool RotateOffcut(string offcutGuid, double angle)
    {
        bool ret = false;
        // The stock manager resolves the offcut guid to an entity; the drafter rotates it by its
        // integer id.
        SolrozoCamStockManager offcutManager = new SolrozoCamStockManager(_solrozoCamContext);
        IEntity offcut = SolrozoCamHelper.ToEntity(offcutManager.GetSolrozoCamOffcutEntity(offcutGuid));
        if (offcut != null)
        {
            ret = Drafter.RotateOffcut(_solrozoCamContext.Context, offcut.Id32, angle);
        }
        return ret;
    }

    /// <summary>
    /// Marks each found machinable part as complete and saves it; guids without one are skipped and
    /// the result stays true.
    /// </summary>
    public bool DoAutomaticMachining(List<NestPart> nestParts)
    {
        bool res = true;
        if (nestParts != null && nestParts.Count > 0)
        {
            foreach (var np in nestParts)
            {
                IEntity machinablePartEntity = SolrozoCamHelper.ToEntity(FindMachinablePart(np.Guid, -1));
                if (machinablePartEntity != null)
                {
                    machinablePartEntity.Complete = true;
                    machinablePartEntity.Save();
                }
            }
        }
        return res;
    }

    /// <summary>
    /// Returns the drafter's result when a face is given; with no face only the existing offcut's
    /// preview is refreshed and the result stays false.
    /// </summary>
    public bool OffcutExportFromFace3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, bool offcutExists, Face3D face, string offcutGuid, string previewFile, string materialCodeName, double thickness)
    {
        var result = false;
        SolrozoCamMaterialManager materialManager = null;
        ICutMachine actcutCutMachine = null;
        SolrozoCamStockManager offcutManager = null;
        IEntity offcutSolrozoCamEntity = null;

        // Get cut machine actcut from Solrozo.Cam cut machine id
        materialManager = new SolrozoCamMaterialManager(_solrozoCamContext);
        actcutCutMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(_solrozoCamCuttingMachine.Id));
        if (actcutCutMachine == null)
        {
            return result;
        }

        // Get the material entity
        IEntity materialEntity = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(materialCodeName, thickness, true, false));
        if (materialEntity == null)
        {
            return result;
        }

        // Get or create the actcut condition
        actcutCutMachine.CutMachineInfo.GetDefaultCondition(materialEntity);

        offcutManager = new SolrozoCamStockManager(_solrozoCamContext);
        offcutSolrozoCamEntity = null;

        if (face != null)
        {
            // Create the offcut and prepare its geometry
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity materialSolrozoCamEntity = new ImplementationSolrozoCam.Entity(materialEntity);
            offcutSolrozoCamEntity = SolrozoCamHelper.ToEntity(offcutManager.CreateSolrozoCamOffcutEntity(offcutGuid, materialSolrozoCamEntity));
            result = Drafter.DrawOffcut(_solrozoCamContext.Context, offcutSolrozoCamEntity.Id32, face, offcutExists);
            offcutSolrozoCamEntity.Refresh();
        }
        else
            offcutSolrozoCamEntity = SolrozoCamHelper.ToEntity(offcutManager.GetSolrozoCamOffcutEntity(offcutGuid));

        if (offcutSolrozoCamEntity != null)
        {
            // The preview is rebuilt only when the offcut also exists as an offcut-origin entity;
            // otherwise the old preview is just deleted.
            var entOffcutActcut = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(offcutSolrozoCamEntity.Id, ComponentCommon._ENT_OFFCUT_RESOURCE_ORIGIN);

            // refresh emf
            if (File.Exists(previewFile))
            {
                File.Delete(previewFile);
            }

            if (entOffcutActcut != null && entOffcutActcut.Id >= 0)
            {
                // refresh emf
                SolrozoCamNestingManager nesting = new SolrozoCamNestingManager(_solrozoCamContext);
                nesting.ExportOffcutDprAndPreviewFromGuid(offcutGuid);
            }
        }

        return result;
    }
	#endregion

    /// <summary>
    /// Draws onto the machinable part of the reference for the given machine, creating it when
    /// needed. component_id receives that id, or -1 when none could be had, in which case nothing
    /// is drawn and true is returned.
    /// </summary>
    private bool PartExportFromReference(string partGuid, Cam3D partCam3D, SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints, IActcutReferenceManager partReferenceManager, IEntity entityReference, out long component_id, out List<RemoteTool> partTools, IEntity actcutCutMachineEntity, IEntity actcutMachineConditionEntity)
    {
        var result = true;
        bool skipDrawing;
        partTools = null;

        int machinablePartId = GetOrCreateMachinablePartId(partReferenceManager, entityReference, actcutCutMachineEntity, actcutMachineConditionEntity);
        if (machinablePartId > 0)
        {
            skipDrawing = false;

            // With chamfers, the machinable part's geometry is reset first; if no machinable part
            // is found by guid, drawing is skipped and the result stays true.
            List<PartChamfer> chamfers = partCam3D.Toolings.Parts.Chamfers;
            if (chamfers != null && chamfers.Count > 0)
            {
                IEntity machinablePart = SolrozoCamHelper.ToEntity(FindMachinablePart(partGuid, -1));
                if (machinablePart != null)
                {
                    partReferenceManager.InitMachinablePartGeometry(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), machinablePart);
                }
                else
                {
                    skipDrawing = true;
                }
            }

            if (!skipDrawing)
            {
                Action<int> updateGeometry = CreateUpdateDefaultGeometryAction(partReferenceManager);
                // &= keeps a false from the drafter; partTools is filled only here.
                result &= Drafter.DrawPart(_solrozoCamContext.Context, machinablePartId, partCam3D, toolingGrants, bradavanStartingPoints, updateGeometry, out partTools, true);
            }
        }

        component_id = machinablePartId;
        return result;
    }


    /// <summary>
    /// Creates a reference for the guid with the given material, records the default cut machine
    /// type, and saves it. It then creates the machinable part for the machine and condition, named
    /// by the guid. The refreshed machinable part is returned.
    /// </summary>
    private IEntity CreateMachinableSolrozoCamPartFromGuid(string partGuid, IEntity actcutMaterialConditionEntity, IEntity actcutMachineEntity, IActcutReferenceManager partReferenceManager, IEntity actcutConditionEntity)
    {
        IEntity reference = partReferenceManager.CreateReference(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), partGuid, actcutMaterialConditionEntity);

        reference.SetFieldValue(FLD_COMPONENT_DEFAULT_CUT_MACHINE_TYPE_ID, actcutMachineEntity);
        reference.Save();

        IEntity solrozoPCE = partReferenceManager.CreateMachinablePart(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), reference, actcutMachineEntity, actcutConditionEntity, partGuid, 0, false);
        solrozoPCE.Refresh();

        return solrozoPCE;
    }

    #region User method

    /// <summary>
    /// Copies the nest part's data, may adjust the quantity, and saves. It returns true only when
    /// the stored quantity then equals the nest part's; any exception is raised as an error and
    /// gives false.
    /// </summary>
    bool UpdateEntityNestingData(IEntity pce, NestPart nestPart)
    {
        bool result;
        try
        {
            CopyMachinablePartData(nestPart, pce, encoder);

            // update quantity when the nested quantity allows it
            int quantity = pce.GetFieldValueAsInt(ComponentCommon._FLD_EXPRTED_PART_WS_QTY);
            int nestedQuantity = pce.GetFieldValueAsInt(ComponentCommon._FLD_EXPORTED_PART_NESTED_QTY);

            // The quantity is raised whenever it is below the request. It is lowered only when the
            // quantity minus the nested quantity still fits: stored 10, nested 4, requested 7
            // gives 6 ≤ 7, so it becomes 7. With nested 2 it is 8 > 7, so 10 stays and the method
            // returns false.
            if (quantity < nestPart.Quantity || (quantity > nestPart.Quantity && quantity - nestedQuantity <= nestPart.Quantity))
            {
                pce.SetFieldValue(ComponentCommon._FLD_EXPRTED_PART_WS_QTY, nestPart.Quantity);
            }
            pce.Save();

            result = pce.GetFieldValueAsInt(ComponentCommon._FLD_EXPRTED_PART_WS_QTY) == nestPart.Quantity;
        }
        catch (Exception e)
        {
            RaiseSolrozoCAMError(nestPart.PartName + ": " + e.Message);
            result = false;
        }
        return result;
    }

	#endregion

    #region private methods

    /// <summary>
    /// Writes every text field of the nest part through ToASCII with the given encoder. The nesting
    /// detail index is written only when nestdetId is given, which FillPartToProduce does. A
    /// failure is logged and rethrown, so callers catch it.
    /// </summary>
    private static void CopyMachinablePartData(NestPart np, IEntity pmr, Encoder encoder, int? nestdetId = null)
    {
        try
        {
            pmr.SetFieldValue(ComponentCommon._FLD_CONTRACT_REFERENCE, np.ContractName.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_PHASE_NAME, np.PhaseName.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_JOB_NAME, np.JobName.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_CONTRACT_DESCRIPTION, np.ContractDescription.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_PROJECT_NAME, np.ProjectName.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_PART_TOOL_CODE, np.ToolNameList.ToASCII(encoder));

            // set nested parts info if request info about nested. Not request if geometry or tools analyse
            if (nestdetId != null)
                pmr.SetFieldValue(ComponentCommon._FLD_EXPORTED_PART_INDICE, nestdetId);

            pmr.SetFieldValue(ComponentCommon._FLD_LENGTH_UNIT, np.LengthUnit.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_WIDTH_UNIT, np.WidthUnit.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_TREATMENT_REFERENCE, np.TreatmentName.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_FINISH_REFERENCE, np.FinishName.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_MACHINABLE_PART_MATERIAL, np.MaterialName.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_MACHINABLE_PART_DESCRIPTION, np.Description.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_PROJECT_DESCRIPTION, np.ProjectDescription.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_DRAWING_NAME, np.DrawingName.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_CUSTOMER_NAME, np.CustomerName.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_PROJECT_COMMENTS1, np.ProjectComment1.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_PROJECT_COMMENTS2, np.ProjectComment2.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_PROJECT_COMMENTS3, np.ProjectComment3.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_PROJET_BUILD_SITE, np.PreparationDegree.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_FINISH_EXECUTION, np.ExecutionClass.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_PROJECT_SOURCE, np.ProjectSource.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_PART_SOURCE, np.PartSource.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_MACHINABLE_PART_ASSEMBLY_NAME, np.AssemblyName.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_MACHINABLE_PART_PART_NAME, np.PartName.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_COMMENTS1, np.Comment1.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_COMMENTS2, np.Comment2.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_COMMENTS3, np.Comment3.ToASCII(encoder));
            pmr.SetFieldValue(ComponentCommon._FLD_COMMENTS4, np.Comment4.ToASCII(encoder));
        }
        catch (Exception ex)
        {
            Log.WriteLog(ex, "ALMACAM_COPY_MACHINABLE_PART_DATA", "", false);
            throw ex;
        }
    }

    /// <summary>
    /// Parts to produce are looked up by the group's guid. With none, or with forceCreation, one
    /// new part is created per nest part and linked to the exported part. Otherwise existing parts
    /// are updated by matching their stored nesting detail index to NestdetId, and no new ones are
    /// added.
    /// </summary>
    private List<long> CreatePartsToProduce(List<NestPart> nestParts, IEntity exportedPart, bool forceCreation)
    {
        List<long> result = new List<long>();

        IEntityList partToProduceList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(ComponentCommon._ENT_PART, ComponentCommon._FLD_GUID, ConditionOperator.EqualTo, nestParts.First().Guid);
        partToProduceList.Fill();

        if (partToProduceList.Count == 0 || forceCreation)
        {
            foreach (var nestPart in nestParts)
            {
                IEntity partToProduce = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.CreateEntity(ComponentCommon._ENT_PART);
                partToProduce.SetFieldValue(FLD_COMPONENT_REFERENCE, exportedPart.Id);
                FillPartToProduce(result, nestPart, partToProduce);
            }
        }
        else
        {
            List<int> foundNestdetIds = new List<int>();
            foreach (var partToProduce in partToProduceList)
            {
                int nestdetId = partToProduce.GetFieldValueAsInt(ComponentCommon._FLD_EXPORTED_PART_INDICE);
                // An existing part to produce whose index matches no nest part is left untouched
                // and only logged.
                NestPart nestPart = nestParts.FirstOrDefault(np => np.NestdetId == nestdetId);
                if (nestPart != null)
                {
                    FillPartToProduce(result, nestPart, partToProduce);
                    foundNestdetIds.Add(nestdetId);
                }
                else
                {
                    Log.WriteLog(LogEventType.Warning, string.Format("No nested part found for the part to produce with nesting detail id {0}.", nestdetId));
                }
            }

            if (foundNestdetIds.Count > 0)
            {
                // Checked only when at least one match was found; nest parts without a matching
                // part to produce are just logged, not created.
                if (nestParts.Select(np => np.NestdetId).ToList().Except(foundNestdetIds).Any())
                {
                    Log.WriteLog(LogEventType.Warning, "Some nested parts have no matching part to produce.");
                }
            }
        }

        return result;
    }

    /// <summary>
    /// The copied data is saved first, then guid, quantity, catalog flag and priority are set and
    /// saved again. The id is added only when both saves succeed; a failure is raised as an error
    /// and the part is skipped.
    /// </summary>
    private void FillPartToProduce(List<long> partIds, NestPart nestPart, IEntity partToProduce)
    {
        try
        {
            CopyMachinablePartData(nestPart, partToProduce, encoder, nestPart.NestdetId);
            partToProduce.Save();

            partToProduce.SetFieldValue(ComponentCommon._FLD_GUID, nestPart.Guid);
            partToProduce.SetFieldValue(ComponentCommon._FLD_EXPRTED_PART_WS_QTY, nestPart.Quantity);
            partToProduce.SetFieldValue(CustomFieldName.PartIsCatalogPart, nestPart.IsCatalogPart);
            partToProduce.SetFieldValue(ComponentCommon._FLD_EXPORTED_PART_PRIORITY, nestPart.Priority);
            partToProduce.Save();

            partIds.Add(partToProduce.Id);
        }
        catch (Exception e)
        {
            RaiseSolrozoCAMError(e.Message);
        }
    }

    /// <summary>
    /// Every machinable part bound to another cut machine is deleted, and a delete failure is
    /// ignored. The last one bound to this machine is kept. With none kept, one is created named by
    /// the reference's default value, saved, and recorded on the reference as its default cut
    /// machine type. The result is its Id32, or -1.
    /// </summary>
    private int GetOrCreateMachinablePartId(IActcutReferenceManager partReferenceManager, IEntity entityReference, IEntity actcutCutMachineEntity, IEntity actcutConditionEntity)
    {
        IEntity machinablePart = null;
        IEnumerable<IEntity> machinableParts = partReferenceManager.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), entityReference);
        bool found = false;

        if (machinableParts.Count() > 0)
        {
            foreach (var item in machinableParts)
            {
                // Remove the machinable parts of another cut machine
                if (item.GetFieldValueAsLong(FLD_MACHINABLE_PART_CUT_MACHINE_TYPE_ID) != actcutCutMachineEntity.Id32)
                {
                    try
                    {
                        ITransaction transaction = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).CreateTransaction();
                        transaction.DeleteEntity(item);
                        transaction.Save();
                    }
                    catch
                    {
                    }
                    continue;
                }

                found = true;
                machinablePart = item;
            }
        }

        if (!found)
        {
            machinablePart = partReferenceManager.CreateMachinablePart(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), entityReference, actcutCutMachineEntity, actcutConditionEntity, entityReference.DefaultValue, 0, false);
            partReferenceManager.SaveMachinablePart(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), machinablePart, true);
            entityReference.SetFieldValue(FLD_COMPONENT_DEFAULT_CUT_MACHINE_TYPE_ID, actcutCutMachineEntity);
            entityReference.Save();
        }

        return machinablePart == null ? -1 : machinablePart.Id32;
    }

    private IEntity FindReference(string partGuid, long materialId)
    {
        IEntityList referenceList;
        // A negative material id drops the material condition, so the reference is matched by name
        // alone.
        if (materialId >= 0)
        {
            referenceList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(FLD_COMPONENT_REFERENCE, LogicOperator.And,
                                                                                                         FLD_COMPONENT_MATERIAL_ID, ConditionOperator.EqualTo, materialId,
                                                                                                         FLD_COMPONENT_NAME, ConditionOperator.EqualTo, partGuid);
        }
        else
        {
            referenceList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(FLD_COMPONENT_REFERENCE, FLD_COMPONENT_NAME, ConditionOperator.EqualTo, partGuid);
        }
        referenceList.Fill();

        if (referenceList.Count == 0)
            return null;

        // With several matches, the first one listed is used.
        return referenceList[0];
    }

    private bool UpdateAllowRotationAndXYSym(NestPart np, IEntity solrozoPce)
    {
        bool result = false;

        // Symmetry is allowed when either axis flag is not false.
        var allowSym = (np.AllowSymX != false) || (np.AllowSymY != false);
        RotationAuthorization tmpRot = RotationAuthorization.None;

        // The first allowed level wins: any rotation over a quarter turn over a half turn, and
        // None when no flag is set; AllowSymXY maps to Half.
        if (np.AllowAnyRotation)
            tmpRot = RotationAuthorization.Any;
        else if (np.AllowRotation90)
            tmpRot = RotationAuthorization.Quarter;
        else if (np.AllowSymXY)
            tmpRot = RotationAuthorization.Half;

        // Both writes are ORed so the caller saves when either reports a change.
        result |= SolrozoCamBase.UpdateEntityValue<long>(solrozoPce, ComponentCommon._FLD_MACHINABLE_PART_AUTHORIZE_ROTATION, (int)tmpRot);
        result |= SolrozoCamBase.UpdateEntityValue(solrozoPce, ComponentCommon._FLD_EXPORTED_PART_ALLOW_SYM, allowSym);

        return result;
    }

    private List<ISolrozoCamCustomField> CreateListCustomFields()
    {
        // The same definitions are applied to both the part and the machinable part entities by
        // CheckCustomFields. The two unit fields take their choices from the unit library, and the
        // marking link is the one Int field.
        return new List<ISolrozoCamCustomField>
        {
            new SolrozoCamCustomField(CustomFieldName.PartNewName, CustomFieldCaption.PartNewName, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PartSource, CustomFieldCaption.PartSource, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PartPriority, CustomFieldCaption.PartPriority, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PartPriorityLabel, CustomFieldCaption.PartPriorityLabel, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PartIsCatalogPart, CustomFieldCaption.PartIsCatalogPart, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.ExportedPartReflection, CustomFieldCaption.ExportedPartReflection, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.ExportedPartRotation, CustomFieldCaption.ExportedPartRotation, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.ExportedPartAllowSym, CustomFieldCaption.ExportedPartAllowSym, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PartMaterial, CustomFieldCaption.PartMaterial, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PartFinishRefCode, CustomFieldCaption.PartFinishRefCode, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PartFinishInternType, CustomFieldCaption.PartFinishInternType, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PartTreatmenRefCode, CustomFieldCaption.PartTreatmenRefCode, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PartTreatmenInternType, CustomFieldCaption.PartTreatmenInternType, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PreparationActionAdditionalName, CustomFieldCaption.PreparationActionAdditionalName, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.OperationCode, CustomFieldCaption.OperationCode, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PreparationActionName, CustomFieldCaption.PreparationActionName, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PreparationActionShortName, CustomFieldCaption.PreparationActionShortName, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PreparationActionDescription, CustomFieldCaption.PreparationActionDescription, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PreparationActionCoversheet, CustomFieldCaption.PreparationActionCoversheet, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PreparationActionCampaign, CustomFieldCaption.PreparationActionCampaign, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PreparationActionPage, CustomFieldCaption.PreparationActionPage, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PreparationActionClient, CustomFieldCaption.PreparationActionClient, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PreparationActionLogo, CustomFieldCaption.PreparationActionLogo, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.PreparationActionAngle, CustomFieldCaption.PreparationActionAngle, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.ExportedPartLengthUnit, CustomFieldCaption.ExportedPartLengthUnit, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, UnitConverter.sLibUnit()),
            new SolrozoCamCustomField(CustomFieldName.MachinablePartWidthUnit, CustomFieldCaption.MachinablePartWidthUnit, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, UnitConverter.sLibUnit()),
            new SolrozoCamCustomField(CustomFieldName.ExportedPartNestingReference, CustomFieldCaption.ExportedPartNestingReference, FieldDescriptionType.String),
            new SolrozoCamCustomField(CustomFieldName.MachinablePartLinkMarkingReference, CustomFieldCaption.MachinablePartLinkMarkingReference, FieldDescriptionType.Int)
        };
    }

    private Action<int> CreateUpdateDefaultGeometryAction(IActcutReferenceManager actcutRM)
    {
        // The returned action captures the reference manager and the context; the drafter calls it
        // with a machinable part id to make that part's geometry the default.
        return solrozoPceId =>
        {
            IEntity pceEntity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(solrozoPceId, ComponentCommon._ENT_MACHINABLE_PART);
            actcutRM.SetMachinablePartGeometryAsDefault(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), pceEntity, false, false);
        };
    }

    private bool UpdateGapParameters(NestPart np, IEntity solrozoPce)
    {
        bool result = false;

        // np.GapBottom is written to the DOWN field; each result is ORed so the caller saves when
        // any write reports a change.
        result |= UpdateEntityValue(solrozoPce, ComponentCommon._FLD_NESTING_GAP_RIGHT, np.GapRight);
        result |= UpdateEntityValue(solrozoPce, ComponentCommon._FLD_NESTING_GAP_TOP, np.GapTop);
        result |= UpdateEntityValue(solrozoPce, ComponentCommon._FLD_NESTING_GAP_DOWN, np.GapBottom);
        result |= UpdateEntityValue(solrozoPce, ComponentCommon._FLD_NESTING_GAP_LEFT, np.GapLeft);
        // The rectangular gap shape is turned on whenever any of the four gaps changed or the gap
        // type is Rectangle; otherwise the stored flag is kept.
        if (result || np.GapType == (int)ePieceGapType.Rectangle)
        {
            result |= UpdateEntityValue(solrozoPce, ComponentCommon._FLD_SHAPE_GAP_USE_RECTANGULAR_SHAPE, true);
        }

        return result;
    }


    /// <summary>
    /// Deletes the old preview first, so a null or negative-id entity leaves no preview and returns
    /// false. Otherwise the preview field is written to previewFile plus the SVG extension,
    /// converted to EMF at previewFile, and the SVG is removed. A failed removal is ignored, and
    /// the result is true.
    /// </summary>
    private bool UpdatePreview(string previewFile, IActcutReferenceManager actcutReferenceManager, IEntity solrozoPieceEntity)
    {
        // Export actcut preview's image
        bool res = false;

        if (File.Exists(previewFile))
        {
            File.Delete(previewFile);
        }

        if (solrozoPieceEntity != null && solrozoPieceEntity.Id >= 0)
        {
            {
                string mainPreviewFile = previewFile + CommonHelper.SvgExt;
                solrozoPieceEntity.GetFieldValueInFile(ComponentCommon._FLD_PREVIEW, ref mainPreviewFile);

                // Use actcut svg to emf preview
                SolrozoCamWrapperHelper.SvgToEmf(mainPreviewFile, previewFile);

                if (File.Exists(mainPreviewFile))
                {
                    try
                    {
                        File.Delete(mainPreviewFile);
                    }
                    catch
                    {
                    }
                }

                res = true;
            }
        }

        return res;
    }

    #endregion
}
