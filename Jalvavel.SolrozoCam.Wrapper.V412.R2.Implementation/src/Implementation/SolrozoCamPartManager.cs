/*
 * Exports parts into the database of one cutting machine, either from a Cam3D model or from a 3D
 * file, by creating or reusing reference and machinable-part entities, drawing them through a
 * lazily built drafter, and writing an EMF preview from each entity's stored SVG. It also sends
 * nest parts to production through mapping items, updates their quantities, deletes machinable
 * parts with their dependent records, merges tool lists, and exports offcuts. Almost every member
 * reads the shared SolrozoCamContext and SolrozoCamCuttingMachine, whose Id filters the queries
 * and is the default machine filter. Both must be set before any query or drafter access. The
 * drafter is built once, from the values present at its first read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Actcut.ActcutModelManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Enums;
using static Jalvavel.Solrozo.Base.SolrozoCamConstants.Drafter;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IWrapperEntity = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity;
using ManagerTransaction = Wpm.Implement.Manager.Transaction;
using Entity = Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam.Entity;
using Math = System.Math;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamPartManager : SolrozoCamBase, ISolrozoCamPartManager
    {
        /// <summary>
        /// Every database query converts this context with SolrozoCamHelper.ToContext, so it must
        /// be set before any member other than the constructors is used.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get; set; }

        /// <summary>
        /// Its Id filters most machinable-part queries, is the default for a cutMachineId of -1 in
        /// FindMachinablePart, and is passed as an int to the drafter constructor.
        /// </summary>
        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get; set; }

        private SolrozoCamUtil _solrozoCamUtil = null;
        /// <summary>
        /// Created on the first read and kept, so one SolrozoCamUtil serves both the drafter's bin
        /// path and the version test in PartExportFromCam3D.
        /// </summary>
        private SolrozoCamUtil SolrozoCamUtil
        {
            get
            {
                if (_solrozoCamUtil == null)
                    _solrozoCamUtil = new SolrozoCamUtil();
                return _solrozoCamUtil;
            }
        }

        private ISolrozoCamDrafter _drafter = null;
        /// <summary>
        /// Built on the first read from the bin path, the model Id32 of the current context and the
        /// machine Id passed through Convert.ToInt32, which throws OverflowException for an Id
        /// outside the int range. The instance is then cached, so changing SolrozoCamContext or
        /// SolrozoCamCuttingMachine later does not rebuild it.
        /// </summary>
        public ISolrozoCamDrafter Drafter
        {
            get
            {
                if (_drafter == null)
                    _drafter = new SolrozoCamDrafter(SolrozoCamUtil.SolrozoCamBinPath
                        , SolrozoCamHelper.ToContext(SolrozoCamContext.Context).Model.Id32
                        , Convert.ToInt32(SolrozoCamCuttingMachine.Id));
                return _drafter;
            }
        }

        private List<SolrozoCamPart> _partList;
        /// <summary>
        /// Re-queried on every read: it loads the SP_MACHINABLE_PARTS rows whose
        /// SPMFW_CUT_MACHINE_TYPE_REF equals the machine Id and maps each row to a SolrozoCamPart
        /// from its Id and DefaultValue. It returns null only when no context is set.
        /// </summary>
        public List<SolrozoCamPart> PartList
        {
            get
            {
                if (SolrozoCamContext != null)
                {
                    var partsEntity = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager
                        .GetEntityList("SP_MACHINABLE_PARTS", "SPMFW_CUT_MACHINE_TYPE_REF", ConditionOperator.Equal, SolrozoCamCuttingMachine.Id);
                    partsEntity.Fill(false);
                    _partList = partsEntity.Select(item => new SolrozoCamPart(item.Id, item.DefaultValue)).ToList();
                    return _partList;
                }
                return null;
            }
        }

        /// <summary>
        /// Copied onto the drafter at the start of PartExportFromCam3D only, so it affects drafting
        /// done through that method.
        /// </summary>
        public bool CustomizedMethod { get; set; }

        public SolrozoCamPartManager()
        {
        }

        /// <summary>
        /// Chains to the one-argument constructor, so the context is set before the machine.
        /// </summary>
        public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine) : this(solrozoCamContext)
        {
            SolrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }
        public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            SolrozoCamContext = solrozoCamContext;
        }

        /// <summary>
        /// Returns false, with partTools null, as soon as the machine, the first project part, its
        /// profile, the material for the grade and profile thickness, or the default condition is
        /// missing. Otherwise one of three paths runs. A new reference and machinable part are
        /// created and drawn when no entity is found. A found entity is reused, or redrawn when its
        /// gaps or machine call for it. For an Update with an existing entity, the part is redrawn
        /// straight away. The preview is written in every case that gets past the early returns.
        /// </summary>
        public bool PartExportFromCam3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, Cam3D partCam3D, ExportPartAction partAction, string partGuid, string previewFile, SolrozoCamDrafterToolingGrants toolingGrants, string materialCodeName, List<StartingPoint> bradavanStartingPoints, out List<RemoteTool> partTools)
        {
            Log.WriteLog(LogEventType.Info, $"Creating part {partGuid} ...");

            var result = false;
            partTools = null;

            var materialManager = new SolrozoCamMaterialManager(SolrozoCamContext);
            var actcutRM = ActcutReferenceManager.Create();

            // The machine is looked up through the given manager by the current machine Id, and
            // its MachineEntity and CutMachineInfo feed every later step.
            var cutMachine = cuttingMachineManager.GetCutMachine(SolrozoCamCuttingMachine.Id).ToCutMachine();
            if (cutMachine == null)
                return result;

            var partCam3DPart = partCam3D.ProjectStructure.Parts.GetFirst();
            if (partCam3DPart == null)
                return result;

            var profile = partCam3DPart.GetProfile();
            if (profile == null)
                return result;

            // The thickness comes from the Cam3D profile, not from the caller, and the final
            // argument is passed as true to the material lookup.
            var materialEntity = materialManager.FindMaterialFromGradeAndThickness(materialCodeName, profile.GetThickness(), true).ToEntity();
            if (materialEntity == null)
                return result;

            var conditionEntity = cutMachine.CutMachineInfo.GetDefaultCondition(materialEntity);
            if (conditionEntity == null)
                return result;

            var heId = -1L;

            // Set before any DrawPart call below, so the drafter sees the current flag.
            Drafter.CustomizedMethod = CustomizedMethod;
            // The returned action is handed to DrawPart; each time it is invoked with an id, it
            // resets that machinable part's geometry to the default.
            var drafterAction = PrepareChanferAction(actcutRM);
            // This lookup alone chooses between the create branch and the redraw-for-update branch
            // below.
            var machinablePartEntity = GetMachinablePartEntity(partGuid, materialEntity.Id);

            // A Create request with an existing entity also enters this block and lands in the
            // found-in-db branch below, so an existing part is never created twice.
            if (partAction == ExportPartAction.Create
                || (partAction == ExportPartAction.Update && machinablePartEntity == null))
            {
                // Reached only for an Update with no entity found by the lookup above: the part is
                // searched again by name alone, and its reference is moved to the requested
                // material.
                if (partAction == ExportPartAction.Update)
                {
                    Log.WriteLog(LogEventType.Info, $"Creating new part {partGuid}");

                    // DoPreparation and MaterialId are set on this data before
                    // ChangeReferenceMaterial reads it; the transaction is saved only when a part
                    // is found.
                    var changeReferenceMaterialData = new ChangeReferenceMaterialData();
                    var transaction = (ManagerTransaction)SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();
                    changeReferenceMaterialData.DoPreparation = true;

                    // No machine argument is given, so the cutMachineId >= 0 filter is skipped and
                    // any machinable part with this name matches.
                    machinablePartEntity = GetMachinablePartEntity(partGuid);
                    changeReferenceMaterialData.MaterialId = materialEntity.Id;

                    if (machinablePartEntity != null)
                    {
                        IList<IEntity> machinablePartsEntity = null;
                        IErrorMessageList errorMessageList = null;
                        // Both lists are passed by ref and start as null; the parts list is read
                        // right after, and the error list is not read here.
                        actcutRM.ChangeReferenceMaterial(transaction, machinablePartEntity, changeReferenceMaterialData, ref machinablePartsEntity, ref errorMessageList);

                        // Nothing is saved when ChangeReferenceMaterial leaves the list null; each
                        // returned part is saved before the transaction is committed.
                        if (machinablePartsEntity != null)
                            foreach (var machinablePartEntity2 in machinablePartsEntity)
                                actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), machinablePartEntity2, true);

                        transaction.Save();
                    }
                }

                // From here the entity comes either from the first lookup (Create request) or from
                // the name-only lookup above (Update request).
                if (machinablePartEntity != null)
                {
                    Log.WriteLog(LogEventType.Info, $"Preparing modifiers for part {partGuid} found in db.");

                    // Starts as false and is set to true by any of the three tests below; when
                    // true, the part is redrawn instead of reused.
                    var isToForceReferenceAdjustement = false;
                    var gapAroundJoinLine = machinablePartEntity.GetFieldValueAsDouble(SolrozoCamReference.ReferenceGapAroundZOnBoundaryFieldName);

                    var gapJoinLine = machinablePartEntity.GetFieldValueAsDouble(SolrozoCamReference.ReferenceGapAroundZStartEndFieldName);

                    // A gap within 0.01 of zero counts as unset. Example: boundary gap 2.0 and
                    // start-end gap 0.005 gives 0.005 < 0.01, so the reference is redrawn.
                    if (Math.Abs(gapAroundJoinLine - 0.0) < 0.01 || Math.Abs(gapJoinLine - 0.0) < 0.01)
                        isToForceReferenceAdjustement = true;

                    // A part that belongs to another machine is always redrawn for this machine;
                    // the gap test is then not repeated.
                    if (machinablePartEntity.GetFieldValueAsLong(SolrozoCamMachinablePart.MachinablePartCutMachineTypeRefFieldName) != SolrozoCamCuttingMachine.Id)
                    {
                        isToForceReferenceAdjustement = true;
                    }
                    else
                    {
                        // Same machine: the gaps are read again from the reference-machinable part
                        // that FindMachinablePart returns, and a missing entity yields 0.0 for
                        // both, which forces the redraw.
                        var machinablePartEntity3 = FindMachinablePart(partGuid, SolrozoCamCuttingMachine.Id).ToEntity();
                        gapAroundJoinLine = machinablePartEntity3?.GetFieldValueAsDouble(SolrozoCamReference.ReferenceGapAroundZOnBoundaryFieldName) ?? 0.0;

                        gapJoinLine = machinablePartEntity3?.GetFieldValueAsDouble(SolrozoCamReference.ReferenceGapAroundZStartEndFieldName) ?? 0.0;

                        if (Math.Abs(gapAroundJoinLine - 0.0) < 0.01 || Math.Abs(gapJoinLine - 0.0) < 0.01)
                            isToForceReferenceAdjustement = true;
                    }

                    if (isToForceReferenceAdjustement)
                    {
                        Log.WriteLog(LogEventType.Info, $"Updating reference for part {partGuid} in db.");

                        // Redraws onto a machinable part that belongs to this machine and sets
                        // heId to its id, or to -1 when none could be found or made.
                        result = CreatePartWithExixtingReferenceAndPartCam3D(partGuid, partCam3D, toolingGrants, bradavanStartingPoints, actcutRM, machinablePartEntity, out heId, out partTools, cutMachine.MachineEntity, conditionEntity);
                    }
                    else
                    {
                        // The existing part is reused; its machinable part for this machine gives
                        // the id.
                        var existingPart = FindMachinablePart(partGuid, SolrozoCamCuttingMachine.Id).ToEntity();
                        // The id falls back to -1 when FindMachinablePart finds nothing, while
                        // result is still true.
                        heId = existingPart != null ? existingPart.Id32 : -1;
                        result = true;
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.Info, $"No part {partGuid} founded in db.");

                    // Creates the reference with its condition field set, then its machinable
                    // part, and returns the machinable part.
                    machinablePartEntity = CreateReferenceFromCam3D(partGuid, materialEntity, cutMachine.MachineEntity, actcutRM, conditionEntity);

                    // The last argument is false here and true in
                    // CreatePartWithExixtingReferenceAndPartCam3D.
                    result = Drafter.DrawPart(SolrozoCamContext.Context, machinablePartEntity.Id32, partCam3D, toolingGrants, bradavanStartingPoints,
                        drafterAction, out partTools, false);

                    // Refreshed after drawing so the entity reflects what the drafter stored
                    // before its Id32 is taken.
                    machinablePartEntity.Refresh();
                    heId = machinablePartEntity.Id32;

                    // A drawing whose length or width is within 0.01 of zero counts as failed; the
                    // created entities remain and heId still points to the new part.
                    if (Math.Abs(Drafter.Length - 0.0) < 0.01 || Math.Abs(Drafter.Width - 0.0) < 0.01)
                    {
                        Log.WriteLog(LogEventType.Error, $"Update failed for part {partGuid} in db.");
                        result = false;
                    }
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Info, $"Updating reference for part {partGuid} in db.");

                // Update request with an existing entity: no gap or machine test is made, and the
                // part is always redrawn.
                result = CreatePartWithExixtingReferenceAndPartCam3D(partGuid, partCam3D, toolingGrants, bradavanStartingPoints, actcutRM, machinablePartEntity, out heId,
                    out partTools, cutMachine.MachineEntity, conditionEntity);
            }

            // heId stays -1 when no machinable part was found or created, so 'he' may be absent;
            // SvgToEmf checks for null and for a negative id.
            var he = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntity(heId, "HE_HOLE");
            // Runs only for a util version of 4.1.0 with a revision below 2891, and only when a
            // hole entity was found and the Cam3D toolings hold at least one chamfer.
            if (SolrozoCamUtil.Version.Major == 4 && SolrozoCamUtil.Version.Minor == 1 && SolrozoCamUtil.Version.Build == 0 && SolrozoCamUtil.Version.Revision < 2891)
            {
                var chanfers = partCam3D.Toolings.Parts.Chamfers;
                if (he != null && chanfers != null && chanfers.Count > 0)
                {
                    // GetTempFileName creates an empty file; the context field is written into it,
                    // read back into the file-data field, and the file is deleted before the
                    // entity is saved and refreshed.
                    var tempFile = Path.GetTempFileName();
                    he.GetFieldValueInFile(SolrozoCamHoleEntity.HoleCam3DContextFieldName, ref tempFile);
                    he.SetFieldValueFromFile(SolrozoCamHoleEntity.HoleCam3DFileDataFieldName, tempFile);
                    File.Delete(tempFile);
                    he.Save();
                    he.Refresh();
                }
            }

            // Called whatever the result: SvgToEmf first deletes any old preview, then writes a
            // new one only when he is present with a non-negative id.
            SvgToEmf(previewFile, actcutRM, he);

            return result;
        }

        /// <summary>
        /// Fails early when the machine, the material for the given thickness, the quality for the
        /// grade, or the default condition is missing. Each reference and machinable-part pair
        /// built from the file is saved and has its chamfer prepared. The result is true when at
        /// least one pair's chamfer preparation succeeds.
        /// </summary>
        public bool PartExportFrom3DFile(ISolrozoCamCuttingMachineManager cuttingMachineManager, string fileName, string partGuid, double partThickness, string previewFile, string materialCodeName, out List<RemoteTool> partTools)
        {
            Log.WriteLog(LogEventType.Info, $"Importing file and creating part {partGuid} ...");

            var result = false;
            partTools = null;

            var cutMachine = cuttingMachineManager.GetCutMachine(SolrozoCamCuttingMachine.Id).ToCutMachine();
            if (cutMachine == null)
                return result;

            var materialManager = new SolrozoCamMaterialManager(SolrozoCamContext);
            var materialEntity = materialManager.FindMaterialFromGradeAndThickness(materialCodeName, partThickness, true).ToEntity();
            if (materialEntity == null)
                return result;

            // Unlike the Cam3D export, this path finds or creates a quality entity for the grade
            // and passes it, not the material, to CreateReferenceFrom3DFile.
            var qualityEntity = materialManager.FindOrCreateQuality(materialCodeName);
            if (qualityEntity == null)
                return result;

            var defaultCondition = cutMachine.CutMachineInfo.GetDefaultCondition(materialEntity);
            if (defaultCondition == null)
                return result;

            var actcutRM = ActcutReferenceManager.Create();
            // Yields pairs whose first item is used as the reference and whose second is the
            // machinable part; a null or empty result leaves result false.
            var partListFromCam3d = actcutRM.CreateReferenceFrom3DFile(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), 
                partGuid, fileName, qualityEntity, cutMachine.MachineEntity, defaultCondition);
            if (partListFromCam3d != null && partListFromCam3d.Count() > 0)
            {
                foreach (var pair in partListFromCam3d)
                {
                    var referenceEntity = pair.Item1;
                    var machinablePartEntity = pair.Item2;

                    // Saved before the chamfer step so that PrepareChanfer works on the stored
                    // machinable part.
                    actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), machinablePartEntity, true);

                    var action = PrepareChanferAction(actcutRM);
                    // A fresh action is built for each pair, and partTools is overwritten on every
                    // call, so after the loop it holds the last pair's tools.
                    if (this.Drafter.PrepareChanfer(SolrozoCamContext.Context, referenceEntity.Id32, action, out partTools))
                    {
                        // Every successful pair rewrites the same preview file from its reference,
                        // so the last success decides the preview.
                        SvgToEmf(previewFile, actcutRM, referenceEntity);
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns SvgToEmf's result: false when the wrapped entity is null or has a negative id,
        /// true otherwise.
        /// </summary>
        public bool PartExportPreview(IWrapperEntity resultPart, string emfFile)
        {
            var actcutRM = ActcutReferenceManager.Create();
            return SvgToEmf(emfFile, actcutRM, resultPart.ToEntity());
        }

        /// <summary>
        /// Returns the first reference-machinable part linked to the first exact-name match for the
        /// machine. A cutMachineId of -1 means the current machine. When there is no exact match,
        /// it returns the machine's part whose DefaultValue equals partName ignoring case, or a
        /// wrapper around null.
        /// </summary>
        public IWrapperEntity FindMachinablePart(string partName, long cutMachineId = -1)
        {
            // The first query needs both the machine and the exact name to match.
            var enumerator = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager
                .GetEntityList(SolrozoCamMachinablePart.EntityName
                    , LogicOperator.And
                    , SolrozoCamMachinablePart.MachinablePartCutMachineTypeRefFieldName, ConditionOperator.Equal, (cutMachineId == -1 ? SolrozoCamCuttingMachine.Id : cutMachineId)
                    , SolrozoCamMachinablePart.MachinablePartFieldName, ConditionOperator.Equal, partName);

            enumerator.Fill(false);

            if (enumerator.Count() > 0)
            {
                var actcutRM = ActcutReferenceManager.Create();
                var mpEntity = enumerator.First();
                // The returned entity is the first item of the reference's machinable-part list
                // for mpEntity, which is not always mpEntity itself.
                return new Entity(actcutRM.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), mpEntity).FirstOrDefault());
            }

            // Fallback: loads every machinable part of the machine and filters in memory.
            enumerator = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager
                .GetEntityList(SolrozoCamMachinablePart.EntityName
                    , SolrozoCamMachinablePart.MachinablePartCutMachineTypeRefFieldName, ConditionOperator.Equal, (cutMachineId == -1 ? SolrozoCamCuttingMachine.Id : cutMachineId));
            enumerator.Fill(false);

            // Both sides pass through ToUpperInvariant, so "ab-1" matches a DefaultValue of
            // "AB-1". Callers unwrap the result with ToEntity and test for null.
            return new Entity(enumerator.FirstOrDefault(item => item.DefaultValue.ToUpperInvariant() == partName.ToUpperInvariant()));
        }

        /// <summary>
        /// Handles one group per Guid. The group's first nest part supplies the values written to
        /// the first machinable part with that name on any machine. Mapping items are then built
        /// from the whole group, and gaps and rotation are updated on this machine's part. With
        /// validPrep, the other linked machinable parts are saved as well. The ids of the mapping
        /// items that were processed are returned.
        /// </summary>
        public List<long> PartSendToProduction(List<NestPart> nestParts, string plmUserName, bool validPrep, bool forceCreation)
        {
            var result = new List<long>();

            var processedMpsIds = new List<long>();

            if (nestParts != null && nestParts.Count > 0)
            {
                // Nest parts sharing a Guid are handled together, so one machinable part receives
                // the values only once per Guid.
                var nestPartGroupedByGuid = nestParts.GroupBy(np => np.Guid);

                foreach (var group in nestPartGroupedByGuid)
                {
                    var part = group.First();
                    // The name filter has no machine condition, so a part of another machine can
                    // be the one updated here.
                    var mpEntity = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("SP_MACHINABLE_PARTS", "SPMFW_MACHINABLE_PART", ConditionOperator.Equal, part.Guid);
                    mpEntity.Fill(false);
                    var isUpdated = false;
                    IEntity mpEntity2 = null;

                    if (mpEntity != null && mpEntity.Count > 0)
                    {
                        mpEntity2 = mpEntity.FirstOrDefault();
                        // The processed list keeps one entity from being written twice when
                        // different Guids resolve to it.
                        if (!processedMpsIds.Contains(mpEntity2.Id))
                        {
                            try
                            {
                                UpdateValuesInMachinablePart(part, mpEntity2, encoder);
                                mpEntity2.Save();
                                processedMpsIds.Add(mpEntity2.Id);
                                isUpdated = true;
                            }
                            catch (Exception ex)
                            {
                                // A failed update leaves isUpdated false, so no mapping items are
                                // made for this group, but the gap and rotation step below still
                                // runs.
                                RaiseSolrozoCAMError(ex.Message);
                            }
                        }

                        if (isUpdated)
                            result.AddRange(CreateMappingItemsFromNestParts(group.ToList(), mpEntity2, forceCreation));

                        // Unlike the lookup above, this one is limited to the current machine.
                        var emp = SolrozoCamHelper.ToEntity(this.FindMachinablePart(part.Guid));
                        if (emp != null)
                        {
                            // The non-short-circuit | makes both updates run, and the entity is
                            // saved once if either reports a change.
                            if (UpdateGapsInMachinablePart(part, emp) | UpdateGapsAndRotationForRef(part, emp))
                            {
                                emp.Save();
                            }
                        }

                        // Only runs when this group found a machinable part by name.
                        if (validPrep)
                        {
                            var actcut = ActcutReferenceManager.Create();
                            var ileref = actcut.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), mpEntity2);

                            if (ileref != null && ileref.Count() > 0)
                            {
                                foreach (var ie in ileref)
                                {
                                    // The part already saved above is skipped by comparing Id32;
                                    // with no emp, -1 compares unequal to every id, so all linked
                                    // parts are saved.
                                    if ((emp == null ? -1 : emp.Id32) != ie.Id32)
                                        actcut.SaveMachinablePart(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), ie, true);
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes with only the MachinablePart step and filterOnWS set, so only the parts whose
        /// work-station container matches the current machine are touched. A null or empty list
        /// returns true.
        /// </summary>
        public bool PartRemoveListFromProduction(List<NestPart> nestParts)
        {
            var result = true;
            if (nestParts != null && nestParts.Count > 0)
                nestParts.ForEach(part => result &= DeleteMachinablePart(part.Guid, PartStep.MachinablePart, true));
            return result;
        }

        /// <summary>
        /// Changes the quantity of the first mapping item found for each nest part's Guid. A nest
        /// part without a mapping item makes the result false but does not stop the loop. A null or
        /// empty list returns true.
        /// </summary>
        public bool PartUpdateItemList(List<NestPart> nestParts)
        {
            var result = true;
            if (nestParts != null && nestParts.Count > 0)
            {
                foreach (var nestPart in nestParts)
                {
                    var mappingItems = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("SP_MAPPING_ITEMS"
                        , "SPMFW_TO_PRODUCE_REF", ConditionOperator.Equal, nestPart.Guid);
                    mappingItems.Fill(false);
                    var mappingItem = mappingItems.FirstOrDefault();
                    if (mappingItem == null)
                    {
                        result = false;
                        continue;
                    }

                    // The result is true only if every nest part had a mapping item and reached
                    // its requested quantity.
                    result &= UpdateMappingItemQuantity(mappingItem, nestPart);
                }
            }

            return result;
        }

        /// <summary>
        /// Collects the ids of all mapping items whose SPMFW_TO_PRODUCE_REF equals one of the nest
        /// parts' Guids. Each Guid is queried once, in order of first appearance.
        /// </summary>
        public List<long> GetListFromNestPart(List<NestPart> nestParts)
        {

            List<long> result = new List<long>();
            if (nestParts != null && nestParts.Count > 0)
            {
                foreach (var guid in nestParts.Select(part => part.Guid).Distinct())
                {
                    var elref = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList("SP_MAPPING_ITEMS"
                        , "SPMFW_TO_PRODUCE_REF", ConditionOperator.Equal, guid);
                    elref.Fill(false);

                    if (elref != null)
                    {
                        foreach (var eref in elref)
                        {
                            if (eref != null)
                                result.Add(eref.Id);
                        }
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// Loads the SP_APRODUCE entity for each id in the list and leaves out ids with no entity;
        /// a null or empty list gives an empty result.
        /// </summary>
        internal List<IEntity> GetEntityListFromGuid(List<long> partToProduceRefList)
        {

            List<IEntity> result = new List<IEntity>();
            if (partToProduceRefList != null && partToProduceRefList.Count > 0)
            {
                foreach (long guid in partToProduceRefList)
                {
                    IEntity eref = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntity(guid, "SP_APRODUCE");
                    if (eref != null)
                        result.Add(eref);
                }
            }

            return result;

        }

        /// <summary>
        /// Deletes with all steps and no machine filter; foreach throws NullReferenceException on a
        /// null list.
        /// </summary>
        public bool PartRemoveList(List<string> partGuidList)
        {
            var result = true;
            foreach (var guid in partGuidList)
                result &= DeleteMachinablePart(guid);
            return result;
        }

        public bool DeleteMachinablePartBase(string partName)
        {
            return DeleteMachinablePart(partName);
        }

        /// <summary>
        /// Handles every machinable part named partName, on any machine unless filterOnWS limits
        /// them to the current machine. For each, the chamfer, stack, produced-item and
        /// mapping-item records chosen by the partStep flags are deleted in one transaction. The
        /// machinable part entity itself is not among the deleted items, and true is returned when
        /// the loop ends.
        /// </summary>
        public bool DeleteMachinablePart(string partName, PartStep partStep = PartStep.All, bool filterOnWS = false)
        {
            var mpEntities = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager
                .GetEntityList(SolrozoCamMachinablePart.EntityName
                    , SolrozoCamMachinablePart.MachinablePartFieldName, ConditionOperator.Equal, partName);
            mpEntities.Fill(false);

            foreach (var mpeEntity in mpEntities)
            {
                // The null-conditional chain makes a part with no implemented entity or no
                // container reference compare unequal, so it is skipped when filtering.
                if (filterOnWS && mpeEntity.ImplementedEntity?.GetFieldValueAsEntity("SPMFW_WS_CONTENER_REF")?.Id != this.SolrozoCamCuttingMachine.Id)
                    continue;

                // The chamfer query matches on part name, like the outer query, and its list is
                // loaded only for the ToProduce step.
                var eremove = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager
                .GetEntityList(SolrozoCamChamfer2.EntityName
                    , SolrozoCamMachinablePart.MachinablePartFieldName, ConditionOperator.Equal, partName);
                // Each step is tested as a bit flag, so a combined partStep value loads every list
                // whose bit it contains.
                if ((partStep & PartStep.ToProduce) == PartStep.ToProduce)
                    eremove.Fill(false);

                // Stacks and produced items are keyed by the implemented entity id and are loaded
                // only for the MachinablePart step.
                var ers = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("SP_APRODUCE_STACKS"
                    , "SPMFW_TO_PRODUCE_REF", ConditionOperator.Equal, mpeEntity.ImplementedEntityId);

                var producedItems = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("SP_APRODUCE"
                    , "SPMFW_TO_PRODUCE_REF", ConditionOperator.Equal, mpeEntity.ImplementedEntityId);
                if ((partStep & PartStep.MachinablePart) == PartStep.MachinablePart)
                {
                    ers.Fill(false);
                    producedItems.Fill(false);
                }

                // Mapping items are keyed by the part's own SPMFW_TO_PRODUCE_REF value and are
                // loaded only for the Reference step.
                var albaRefs = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("SP_MAPPING_ITEMS"
                    , "SPMFW_TO_PRODUCE_REF", ConditionOperator.Equal, mpeEntity.GetFieldValue("SPMFW_TO_PRODUCE_REF"));
                if ((partStep & PartStep.Reference) == PartStep.Reference)
                    albaRefs.Fill(false);

                // A transaction is opened and saved for each machinable part, so the deletes for
                // one part are saved together before the next part is handled.
                var trans = (ManagerTransaction)SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();
                foreach (var item in ers)
                {
                    trans.DeleteEntity(item);
                }
                foreach (var item in eremove)
                {
                    trans.DeleteEntity(item);
                }
                foreach (var item in producedItems)
                {
                    trans.DeleteEntity(item);
                }
                foreach (var item in albaRefs)
                {
                    trans.DeleteEntity(item);
                }
                trans.Save();
            }
            return true;
        }

        /// <summary>
        /// Collects the drafter's tools for each Guid whose machinable part for this machine has a
        /// positive Id32, with repeated codes merged into one entry.
        /// </summary>
        public Dictionary<string, List<RemoteTool>> GetPartListTools(string[] partGuidList)
        {
            // Stays null, not empty, unless at least one part yields tools, so callers must test
            // for null.
            Dictionary<string, List<RemoteTool>> result = null;
            if (partGuidList != null && partGuidList.Count() > 0)
            {
                for (int i = 0; i < partGuidList.Length; i++)
                {
                    string guid = partGuidList[i];
                    var v = FindMachinablePart(guid).ToEntity();
                    if (v != null && v.Id32 > 0)
                    {
                        var toolsList = Drafter.GetPartListTools(SolrozoCamContext.Context, v.Id32);

                        if (toolsList != null && toolsList.Count > 0)
                        {
                            if (result == null)
                                result = new Dictionary<string, List<RemoteTool>>();

                            foreach (var toolSource in toolsList)
                            {
                                if (!result.ContainsKey(guid))
                                    result.Add(guid, new List<RemoteTool>());
                                // Repeated tool codes merge into one entry: the first keeps the
                                // source Qty, and each repeat adds its own Qty.
                                var tool = result[guid].Where(item => item.Code == toolSource.Code).FirstOrDefault();
                                if (tool == null)
                                {
                                    // The new entry copies only Code, Libelle and Qty. Example:
                                    // source tools A 2, B 1, A 3 give A with Qty 5 and B with Qty
                                    // 1.
                                    tool = new RemoteTool() { Code = toolSource.Code, Libelle = toolSource.Libelle, Qty = toolSource.Qty };
                                    result[guid].Add(tool);
                                }
                                else
                                    tool.Qty += toolSource.Qty;
                            }
                        }
                    }
                }
            }
            return result;

        }

        /// <summary>
        /// Creates or checks the same required custom fields on campaign items, then on mapping
        /// items, passing fixError to both steps.
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            var context = SolrozoCamContext.Context;
            // A new list is built on each call, and both entity types receive it.
            var customFields = GetRequiredCustomFields();
            // Mapping-item fields are created only when the campaign-item step succeeds, and their
            // own outcome is the returned value.
            if (CreateCustomFields(context, SolrozoCamCampaignItem.EntityName, customFields, fixError))
            {
                return CreateCustomFields(context, SolrozoCamMappingItem.EntityName, customFields, fixError);
            }
            return false;
        }

        /// <summary>
        /// Looks up the offcut by Guid through the stock manager and rotates it by its Id32 through
        /// the drafter.
        /// </summary>
        public bool RotateOffcut(string offcutGuid, double angle)
        {
            var result = false;

            var stockManager = new SolrozoCamStockManager(SolrozoCamContext);
            var offcutEntity = stockManager.GetSolrozoCamOffcutEntity(offcutGuid).ToEntity();
            if (offcutEntity != null)
                result = Drafter.RotateOffcut(SolrozoCamContext.Context, offcutEntity.Id32, angle);

            // False when no offcut was found or the rotation failed.
            return result;
        }

        /// <summary>
        /// Marks each nest part's machinable part for this machine as complete and saves it; parts
        /// not found are skipped, and the method returns true in every case.
        /// </summary>
        public bool DoAutomaticMachining(List<NestPart> nestParts)
        {
            bool result = true;
            if (nestParts != null && nestParts.Count > 0)
            {
                foreach (var np in nestParts)
                {
                    var mpEntity = SolrozoCamHelper.ToEntity(FindMachinablePart(np.Guid));
                    if (mpEntity != null)
                    {
                        mpEntity.Complete = true;
                        mpEntity.Save();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Result reports only the drafter's DrawOffcut. With a face, an offcut entity is created
        /// and drawn. Without one, the existing offcut is looked up and the result stays false. In
        /// both cases the preview file is deleted, and the nesting manager re-exports the Dpr and
        /// preview when a CAM_STOCKS entity shares the offcut id.
        /// </summary>
        public bool OffcutExportFromFace3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, bool offcutExists, Face3D face, string offcutGuid, string previewFile, string materialCodeName, double thickness)
        {
            var result = false;

            var materialManager = new SolrozoCamMaterialManager(SolrozoCamContext);
            var cutMachine = cuttingMachineManager.GetCutMachine(SolrozoCamCuttingMachine.Id).ToCutMachine();

            if (cutMachine == null)
                return result;

            var materialEntity = materialManager.FindMaterialFromGradeAndThickness(materialCodeName, thickness, true).ToEntity();
            if (materialEntity == null)
                return result;

            var cutMachineConditionEntity = cutMachine.CutMachineInfo.GetDefaultCondition(materialEntity);

            var stockManager = new SolrozoCamStockManager(SolrozoCamContext);

            IEntity offcutEntity = null;

            if (face != null)
            {
                var materialEntity2 = new Entity(materialEntity);
                offcutEntity = stockManager.CreateSolrozoCamOffcutEntity(offcutGuid, materialEntity2).ToEntity();
                // offcutExists is passed through to the drafter unchanged, and the entity is
                // refreshed afterwards to pick up what was drawn.
                result = Drafter.DrawOffcut(SolrozoCamContext.Context, offcutEntity.Id32, face, offcutExists);
                offcutEntity.Refresh();
            }
            else
            {
                // No face: no drawing happens, so the result stays false even when a preview is
                // exported below.
                offcutEntity = stockManager.GetSolrozoCamOffcutEntity(offcutGuid).ToEntity();
            }

            if (offcutEntity != null)
            {
                // The CAM_STOCKS record is fetched with the offcut's own id.
                var cam3dEntity = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntity(offcutEntity.Id, "CAM_STOCKS");

                // The old preview is removed before the export, so no stale file remains when no
                // stock record exists.
                if (File.Exists(previewFile))
                    File.Delete(previewFile);

                if (cam3dEntity != null && cam3dEntity.Id >= 0)
                {
                    SolrozoCamNestingManager nestMannager = new SolrozoCamNestingManager(SolrozoCamContext);
                    nestMannager.ExportOffcutDprAndPreviewFromGuid(offcutGuid);
                }

            }

            return result;
        }

        /// <summary>
        /// The entity passed in is treated as the reference. Its machinable part for the machine is
        /// found or created, and Cam3D chamfers cause the geometry of this machine's part to be
        /// initialised first. The part is then drawn with the update flag true. The result is false
        /// only when DrawPart fails, and heId receives the machinable part id or -1.
        /// </summary>
        private bool CreatePartWithExixtingReferenceAndPartCam3D(string cam3dFileName, Cam3D cam3D,
            SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints,
            IActcutReferenceManager actcutReferenceManager,
            IEntity machinablePartEntity, out long heId, out List<RemoteTool> partTools, IEntity cutMachinePartEntity, IEntity materialConditionEntity)
        {
            var result = true;

            partTools = null;

            // Deletes the reference's machinable parts that belong to other machines and returns
            // this machine's part id, creating the part when absent.
            var machinablePartId = GetOrCreateMachinablePartId(actcutReferenceManager, machinablePartEntity, cutMachinePartEntity, materialConditionEntity);

            if (machinablePartId > 0)
            {
                var isMachinablePartMissing = false;

                // Without chamfers no geometry initialisation is needed, and drawing goes ahead
                // directly.
                if (cam3D.Toolings.Parts.Chamfers != null && cam3D.Toolings.Parts.Chamfers.Count > 0)
                {
                    // cam3dFileName receives the part Guid from both callers, so this is a name
                    // lookup on the current machine.
                    var mpEntity = SolrozoCamHelper.ToEntity(FindMachinablePart(cam3dFileName));
                    if (mpEntity != null)
                        actcutReferenceManager.InitMachinablePartGeometry(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), mpEntity);
                    else
                        isMachinablePartMissing = true;
                }

                // A missing part skips the drawing but leaves result true, with partTools still
                // null.
                if (!isMachinablePartMissing)
                {
                    var drafterAction = PrepareChanferAction(actcutReferenceManager);

                    result &= Drafter.DrawPart(SolrozoCamContext.Context, machinablePartId,
                        cam3D, toolingGrants, bradavanStartingPoints,
                        drafterAction, out partTools, true);
                }
            }

            // Set even when the id is not positive, so callers receive -1 in that case.
            heId = machinablePartId;

            return result;
        }

        /// <summary>
        /// Builds or updates the mapping items for one Guid group and returns the ids of the items
        /// saved. nestParts must not be empty because First is called on it.
        /// </summary>
        private List<long> CreateMappingItemsFromNestParts(List<NestPart> nestParts, IEntity mpEntity, bool forceCreation)
        {
            var result = new List<long>();

            var mappingItems = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("SP_MAPPING_ITEMS"
                , "SPMFW_TO_PRODUCE_REF", ConditionOperator.Equal, nestParts.First().Guid);
            mappingItems.Fill(false);

            // New items are made for every nest part when none exist or creation is forced;
            // otherwise only the existing items are updated.
            if (mappingItems.Count == 0 || forceCreation)
            {
                foreach (var nestPart in nestParts)
                {
                    var mappingItem = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.CreateEntity("SP_MAPPING_ITEMS");
                    // The new item is linked to the machinable part before UpdateMappingItem saves
                    // it.
                    mappingItem.SetFieldValue("SPMFW_MACHINABLE_PART_REF", mpEntity.Id);
                    UpdateMappingItem(result, nestPart, mappingItem);
                }
            }
            else
            {
                // Existing items are matched on SPMFW_COMP_MODEL_ID against NestdetId. Example:
                // items with ids 7 and 9 and nest parts 7 and 8: item 7 is updated, item 9 logs a
                // warning, part 8 causes the second warning, and no item is created for part 8.
                var foundNedIds = new List<int>();
                foreach (var mappingItem in mappingItems)
                {
                    var nedId = mappingItem.GetFieldValueAsInt("SPMFW_COMP_MODEL_ID");
                    var nestPart = nestParts.FirstOrDefault(np => np.NestdetId == nedId);
                    if (nestPart != null)
                    {
                        UpdateMappingItem(result, nestPart, mappingItem);
                        foundNedIds.Add(nedId);
                    }
                    else
                        Log.WriteLog(LogEventType.Warning, string.Format("No nest part found for model id {0}.", nedId));
                }

                // Logged only when at least one item matched, so a group with no matches at all
                // logs only the per-item warnings.
                if (foundNedIds.Count > 0 && nestParts.Select(np => np.NestdetId).ToList().Except(foundNedIds).Any())
                    Log.WriteLog(LogEventType.Warning, "Some nest parts have no matching mapping item.");
            }

            return result;
        }

        /// <summary>
        /// Writes the nest values with the model id and saves, then sets the Guid, quantity,
        /// catalog flag and priority and saves again. The id is recorded only after both saves; an
        /// exception is reported and the id is left out.
        /// </summary>
        private void UpdateMappingItem(List<long> processedIds, NestPart nestPart, IEntity mappingItem)
        {
            try
            {
                // Passing NestdetId makes UpdateValuesInMachinablePart also write
                // SPMFW_COMP_MODEL_ID, which CreateMappingItemsFromNestParts later matches on.
                UpdateValuesInMachinablePart(nestPart, mappingItem, encoder, nestPart.NestdetId);
                mappingItem.Save();
                mappingItem.SetFieldValue("SPMFW_TO_PRODUCE_REF", nestPart.Guid);
                mappingItem.SetFieldValue("SPMFW_QUANTITY", nestPart.Quantity);
                mappingItem.SetFieldValue("SPMFW_IS_CATALOG_PART", nestPart.IsCatalogPart);
                mappingItem.SetFieldValue("SPMFW_PRIORITY", nestPart.Priority);
                mappingItem.Save();
                processedIds.Add(mappingItem.Id);
            }
            catch (Exception ex)
            {
                RaiseSolrozoCAMError(ex.Message);
            }
        }

        /// <summary>
        /// Creates the reference for the Guid and material, stores the cut-machine entity in its
        /// condition field and saves it. It then creates, refreshes and returns the machinable part
        /// named by the Guid.
        /// </summary>
        private IEntity CreateReferenceFromCam3D(string partGuid, IEntity materialEntity, IEntity cutMachinePartEntity, IActcutReferenceManager actcutRM, IEntity conditionEntity)
        {
            var refEntity = actcutRM.CreateReference(
                SolrozoCamHelper.ToContext(SolrozoCamContext.Context), 
                partGuid, 
                materialEntity);

            // Saved before CreateMachinablePart, which receives this reference.
            refEntity.SetFieldValue(SolrozoCamReference.ReferenceConditionRefFieldName, cutMachinePartEntity);
            refEntity.Save();
                    
            var machinablePartEntity = actcutRM.CreateMachinablePart(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), 
                refEntity, cutMachinePartEntity, conditionEntity,
                partGuid, 0.0, false);
            machinablePartEntity.Refresh();

            return machinablePartEntity;
        }

        /// <summary>
        /// Example: a reference with parts for machines 3 and 5, called for machine 5: the part of
        /// machine 3 is deleted and that of machine 5 is returned. With several parts on the
        /// matching machine, the last one wins. With none, a new part is created and saved, and the
        /// reference's condition field is set to the machine.
        /// </summary>
        private int GetOrCreateMachinablePartId(IActcutReferenceManager actcutReferenceManager, IEntity referenceEntity, IEntity cutMachinePartEntity, IEntity materialConditionEntity)
        {
            IEntity machinablePartEntity = null;
            var isFound = false;

            var machinableParts = actcutReferenceManager.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), referenceEntity);
            if (machinableParts.Count() > 0)
            {
                foreach (var item in machinableParts)
                {
                    // The test uses the machine entity's Id32; each mismatched part is deleted in
                    // its own transaction.
                    if (item.GetFieldValueAsLong(SolrozoCamMachinablePart.MachinablePartCutMachineTypeRefFieldName) != cutMachinePartEntity.Id32)
                    {
                        try
                        {
                            var transaction = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();
                            transaction.DeleteEntity(item);
                            transaction.Save();
                        }
                        catch
                        {
                        }
                        continue;
                    }

                    isFound = true;
                    machinablePartEntity = item;
                }
            }

            if (!isFound)
            {
                machinablePartEntity = actcutReferenceManager.CreateMachinablePart(SolrozoCamHelper.ToContext(SolrozoCamContext.Context),
                    referenceEntity, cutMachinePartEntity, materialConditionEntity, referenceEntity.DefaultValue, 0.0, false);
                actcutReferenceManager.SaveMachinablePart(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), machinablePartEntity, true);
                // The condition field is set only when a part had to be created, so existing
                // references keep their stored value.
                referenceEntity.SetFieldValue(SolrozoCamReference.ReferenceConditionRefFieldName, cutMachinePartEntity);
                referenceEntity.Save();
            }

            // Returns -1 only when no entity was found and creation gave null.
            return machinablePartEntity == null ? -1 : machinablePartEntity.Id32;
        }

        /// <summary>
        /// A non-negative cutMachineId adds a machine filter to the name filter; the default of -1
        /// searches by name across all machines. Returns the first row, or null when none match.
        /// </summary>
        private IEntity GetMachinablePartEntity(String partGuid, long cutMachineId = -1)
        {
            IEntityList mpePartPenterComponentListEntity;
            if (cutMachineId >= 0)
            {
                mpePartPenterComponentListEntity = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("SP_MACHINABLE_PARTS", LogicOperator.And
                    , "SPMFW_CUT_MACHINE_TYPE_REF", ConditionOperator.Equal, cutMachineId
                    , "SPMFW_MACHINABLE_PART", ConditionOperator.Equal, partGuid);
            }
            else
            {
                mpePartPenterComponentListEntity = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("SP_MACHINABLE_PARTS"
                    , "SPMFW_MACHINABLE_PART", ConditionOperator.Equal, partGuid);
            }

            mpePartPenterComponentListEntity.Fill(false);

            if (mpePartPenterComponentListEntity.Count == 0)
                return null;

            return mpePartPenterComponentListEntity[0];
        }

        /// <summary>
        /// Writes the nest values without a model id, then applies the quantity rule; a larger nest
        /// quantity always replaces the stored one. Errors are reported with the part name, and
        /// false is returned.
        /// </summary>
        private bool UpdateMappingItemQuantity(IEntity mappingItem, NestPart nestPart)
        {
            bool result;
            try
            {
                UpdateValuesInMachinablePart(nestPart, mappingItem, encoder);

                var quantity = mappingItem.GetFieldValueAsInt("SPMFW_QUANTITY");
                var producedQuantity = mappingItem.GetFieldValueAsInt("SPMFW_PRODUCED_QUANTITY");

                // Shrinks only when the new quantity is not below the units already produced.
                // Example: quantity 10, produced 6, new 5: 6 > 5, so it stays 10. With produced 3,
                // 3 <= 5 and it becomes 5.
                if (quantity < nestPart.Quantity || (quantity > nestPart.Quantity && producedQuantity <= nestPart.Quantity))
                    mappingItem.SetFieldValue("SPMFW_QUANTITY", nestPart.Quantity);

                mappingItem.Save();

                // Reports false when the quantity was left unchanged above, which lets a shrink
                // below the units already produced show up as a failure in the result.
                result = mappingItem.GetFieldValueAsInt("SPMFW_QUANTITY") == nestPart.Quantity;
            }
            catch (Exception ex)
            {
                RaiseSolrozoCAMError(nestPart.PartName + " : " + ex.Message);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Sets text fields on any entity carrying these names; both machinable parts and mapping
        /// items use it. Each value goes through ToASCII with the given encoder, including the one
        /// for SPMFW_CUSTOMER_NAME. Nothing is saved here, so callers must save.
        /// </summary>
        private static void UpdateValuesInMachinablePart(NestPart nestPart, IEntity mpEntity, Encoder encoder, int? nedId = default(int?))
        {
            try
            {
                mpEntity.SetFieldValue("SPMFW_CONTRACT_NAME_ASCII", nestPart.ContractName.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_MATERIAL_NAME_ASCII", nestPart.MaterialName.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_CONTRACT_DESCRIPTION_ASCII", nestPart.ContractDescription.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_DESCRIPTION_ASCII", nestPart.Description.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_PRJ_COMMENT_2_ASCII", nestPart.ProjectComment2.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_PRJ_COMMENT_3_ASCII", nestPart.ProjectComment3.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_PROJECT_NAME_ASCII", nestPart.ProjectName.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_PHASE_ASCII", nestPart.PhaseName.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_JOB_ASCII", nestPart.JobName.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_PART_COMMENT3_ASCII", nestPart.Comment3.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_PART_COMMENT4_ASCII", nestPart.Comment4.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_PART_COMMENT1_ASCII", nestPart.Comment1.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_PART_COMMENT2_ASCII", nestPart.Comment2.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_MACHINING_NAME_ASCII", nestPart.TreatmentName.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_FINISH_NAME_ASCII", nestPart.FinishName.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_LENGTH_UNIT_ASCII", nestPart.LengthUnit.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_WIDTH_UNIT_ASCII", nestPart.WidthUnit.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_COMP_ORIGIN_ASCII", nestPart.ProjectSource.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_COMP_COMMENT_ASCII", nestPart.PartSource.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_CUSTOMER_NAME", nestPart.CustomerName.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_PRJ_COMMENT_1_ASCII", nestPart.ProjectComment1.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_TOOL_CODES_ASCII", nestPart.ToolNameList.ToASCII(encoder));
                // Only mapping items pass a model id; machinable parts keep their stored
                // SPMFW_COMP_MODEL_ID.
                if (nedId != null)
                    mpEntity.SetFieldValue("SPMFW_COMP_MODEL_ID", nedId);
                mpEntity.SetFieldValue("SPMFW_ASSEMBLY_NAME_ASCII", nestPart.AssemblyName.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_PART_NAME_ASCII", nestPart.PartName.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_PREP_LEVEL_ASCII", nestPart.PreparationDegree.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_EXEC_CLASS_ASCII", nestPart.ExecutionClass.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_DRAWING_LIB_ASCII", nestPart.ProjectDescription.ToASCII(encoder));
                mpEntity.SetFieldValue("SPMFW_DRAWING_NAME_ASCII", nestPart.DrawingName.ToASCII(encoder));
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown, so each caller's catch reports it and
                // skips that caller's save.
                Log.WriteLog(ex, "Error when updating from nestpart into machinable part", "", false);
                throw ex;
            }
        }

        /// <summary>
        /// Writes the rotation and symmetry permissions and returns true when either
        /// UpdateEntityValue call reports true.
        /// </summary>
        private bool UpdateGapsAndRotationForRef(NestPart nestPart, IEntity mpEntity)
        {
            var result = false;

            var isAllowingSym = nestPart.AllowSymX || nestPart.AllowSymY;
            var rotationAuthorization = RotationAuthorization.None;
            // The first allowed option wins: any rotation, then quarter, then half. Example:
            // AllowRotation90 and AllowSymXY both set give Quarter.
            if (nestPart.AllowAnyRotation)
                rotationAuthorization = RotationAuthorization.Any;
            else if (nestPart.AllowRotation90)
                rotationAuthorization = RotationAuthorization.Quarter;
            else if (nestPart.AllowSymXY)
                rotationAuthorization = RotationAuthorization.Half;

            // The non-short-circuit | runs both updates even when the first reports true.
            result = result
                | UpdateEntityValue<long>(mpEntity, "SPMFW_ROT_AUTHORISATION", (int)rotationAuthorization)
                | UpdateEntityValue<bool>(mpEntity, "SPMFW_SYM_AUTHORISATION", isAllowingSym);

            return result;
        }

        /// <summary>
        /// Writes the four border gaps and returns true when any write, including the gap-around
        /// flag, reports true.
        /// </summary>
        private bool UpdateGapsInMachinablePart(NestPart nestPart, IEntity mpEntity)
        {
            var result = false;

            result |= UpdateEntityValue<double>(mpEntity, "SPMFW_GAP_BORDER_L_BOTTOM", nestPart.GapBottom);
            result |= UpdateEntityValue<double>(mpEntity, "SPMFW_GAP_BORDER_L_TOP", nestPart.GapTop);
            result |= UpdateEntityValue<double>(mpEntity, "SPMFW_GAP_BORDER_H_LEFT", nestPart.GapLeft);
            result |= UpdateEntityValue<double>(mpEntity, "SPMFW_GAP_BORDER_H_RIGHT", nestPart.GapRight);
            // Takes in the result of the four border gaps, so any border gap change also sets the
            // gap-around flag to true, whatever the gap type; otherwise the stored flag is kept.
            if (result || nestPart.GapType == 2)
                result |= UpdateEntityValue<bool>(mpEntity, "SPMFW_GAP_AROUND_TYPE", true);

            return result;
        }

        /// <summary>
        /// Each call returns a new closure over the given manager, and each invocation loads the
        /// machinable part by id and sets its geometry as the default.
        /// </summary>
        private Action<int> PrepareChanferAction(IActcutReferenceManager actcutReferenceManager)
        {
            return (id) =>
            {
                Log.WriteLog(LogEventType.Info, $"Preparing chanfer for id {id}.");

                var entity = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntity(id, SolrozoCamMachinablePart.EntityName);
                actcutReferenceManager.SetMachinablePartGeometryAsDefault(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), entity, false, false);
            };
        }

        /// <summary>
        /// Writes previewFile from the entity's stored 3D-file field. The result is true whenever
        /// the entity is present with a non-negative id, whatever the conversion did, and false
        /// otherwise.
        /// </summary>
        private bool SvgToEmf(string previewFile, IActcutReferenceManager actcutReferenceManager, IEntity machinablePartEntity)
        {
            bool result = false;

            // Deleted first, so a stale preview does not remain when the entity is missing.
            if (File.Exists(previewFile))
                File.Delete(previewFile);

            if (machinablePartEntity != null && machinablePartEntity.Id >= 0)
            {
                // Example: a preview of "p.emf" uses "p.emf.svg"; the field read takes the name by
                // ref, so the name it leaves is the one converted and deleted.
                var svgFileName = previewFile + ".svg";
                machinablePartEntity.GetFieldValueInFile(WSContainerItem.Item3DFileFieldName, ref svgFileName);

                // The intermediate SVG is removed after conversion, if it exists.
                SolrozoCamWrapperHelper.SvgToEmf(svgFileName, previewFile);

                if (File.Exists(svgFileName))
                {
                    try
                    {
                        File.Delete(svgFileName);
                    }
                    catch
                    {
                    }
                }

                result = true;
            }

            return result;
        }

        private List<ISolrozoCamCustomField> GetRequiredCustomFields()
        {
            // Each entry pairs a field name with a column name. Parent length and width are
            // non-editable visible strings with the library unit, thickness is a non-editable
            // visible double with no unit, and the rest use the two-name constructor.
            return new List<ISolrozoCamCustomField>()
            {
                new SolrozoCamCustomField("SP_CONTRACT_NAME", "SPCP_CONTRACT_NAME")
                ,new SolrozoCamCustomField("SP_MATERIAL_NAME", "SPCP_MATERIAL_NAME")
                ,new SolrozoCamCustomField("SP_MACHINING_NAME", "SPCP_MACHINING_NAME")
                ,new SolrozoCamCustomField("SP_FINISH_NAME", "SPCP_FINISH_NAME")
                ,new SolrozoCamCustomField("SP_CONTRACT_DESCRIPTION", "SPCP_CONTRACT_DESCRIPTION")
                ,new SolrozoCamCustomField("SP_PROJECT_NAME", "SPCP_PROJECT_NAME")
                ,new SolrozoCamCustomField("SP_PHASE", "SPCP_PHASE")
                ,new SolrozoCamCustomField("SP_JOB", "SPCP_JOB")
                ,new SolrozoCamCustomField("SP_SECTION", "SPCP_SECTION")
                ,new SolrozoCamCustomField("SP_PART_DRAWING_REF", "SPCP_PART_DRAWING_REF")
                ,new SolrozoCamCustomField("SP_PART_DRAWING_LIB", "SPCP_PART_DRAWING_LIB")
                ,new SolrozoCamCustomField("SP_PART_COMMENT1", "SPCP_PART_COMMENT1")
                ,new SolrozoCamCustomField("SP_PART_COMMENT2", "SPCP_PART_COMMENT2")
                ,new SolrozoCamCustomField("SP_PART_COMMENT3", "SPCP_PART_COMMENT3")
                ,new SolrozoCamCustomField("SP_PART_COMMENT4", "SPCP_PART_COMMENT4")
                ,new SolrozoCamCustomField("SP_PROJECT_COMMENT1", "SPCP_PRJ_COMMENT_1")
                ,new SolrozoCamCustomField("SP_PROJECT_COMMENT2", "SPCP_PRJ_COMMENT_2")
                ,new SolrozoCamCustomField("SP_PROJECT_COMMENT3", "SPCP_PRJ_COMMENT_3")
                ,new SolrozoCamCustomField("SP_CONTRACT_COMMENT", "SPCP_CONTRACT_COMMENT")
                ,new SolrozoCamCustomField("SP_LENGTH_UNIT", "SPCP_LENGTH_UNIT")
                ,new SolrozoCamCustomField("SP_WIDTH_UNIT", "SPCP_WIDTH_UNIT")
                ,new SolrozoCamCustomField("SP_CUSTOMER_NAME", "SPCP_CUSTOMER_NAME")
                ,new SolrozoCamCustomField("SP_COMP_ORIGIN", "SPCP_PRJ_SOURCE")
                ,new SolrozoCamCustomField("SP_COMP_COMMENT", "SPCP_PART_SOURCE")
                ,new SolrozoCamCustomField("SP_TOOL_CODES", "SPCP_TOOL_CODES")
                ,new SolrozoCamCustomField("SP_PARENT_LENGTH", "SPCP_PARENT_LENGTH",
                    FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible,
                    UnitConverter.sLibUnit())
                ,new SolrozoCamCustomField("SP_PARENT_WIDTH", "SPCP_PARENT_WIDTH",
                    FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible,
                    UnitConverter.sLibUnit())
                ,new SolrozoCamCustomField("SP_WEIGHT", "SPCP_WEIGHT")
                ,new SolrozoCamCustomField("SP_THICKNESS", "SPCP_THICKNESS",
                    FieldDescriptionType.Double, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible,
                    null)
                };
        }


    }
}
