/*
 * Propagates changes from template parts to the parts derived from them, in one of three modes:
 * update, add or delete. OnRun calls Initialize to load the derived ("templated") parts table,
 * then loads the template source rows and, in Update mode, tolerance and key-assembly tables into
 * one SP_Database. It then loops over the selected project entities, dispatching each to
 * UpdateTemplatedPart, a contract copy, or GetTemplatedDeletedKeyAssTable, and saves the database
 * once at the end. Some tables (assemblyTable, keyAssTable) are loaded lazily on first use and
 * then reused for every later entity in the same run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Contract;
using NormeLin.Base.Lock;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using Jalvavel.Processes.Base.Nesting;

namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    public class TemplatedPartsUpdater : TemplatedUpdaterProcess<TemplatedPartsInfos, TemplatedUpdaterResult>
    {
        /// <summary>
        /// Also used as the owner name of the part locks taken in UpdateTemplatedPart.
        /// </summary>
        public override string Name => GetType().FullName!;
        public override string Text => "Mise à jour des projets depuis leur modèle";

        /// <summary>
        /// The first element's ProjectName, AssemblyId, PartName, PartId and Quantity serve as the
        /// reference for the whole batch, so several First() calls throw if the array is empty.
        /// </summary>
        private ProjectEntity[] templatePartEntities;
        public ProjectEntity[] TemplatePartEntities
        {
            get => templatePartEntities;
        }

        private Part_Table templatedPartsTable;
        public Part_Table TemplatedPartsTable 
        { 
            get =>templatedPartsTable;
        }

        private PartTool_Table partToolTable;
        private PartTool_Table assToolTable;
        private KeyAss_Table keyAssTable;
        private KeyAss_Table keyAssTableEssential;
        private KeyAss_Item_Table keyAssItemTable;
        private Assembly_Table assemblyTable;
        /// <summary>
        /// The default -1 means no quantity change; OnRun loads key-assembly data only when the
        /// value is greater than 0.
        /// </summary>
        private int assIdForQtyChange = -1;
        /// <summary>
        /// Entities whose standard product name changed; UpdateTemplatedPart uses them to find a
        /// template part by id when the project entity still carries the old name.
        /// </summary>
        private HashSet<ProjectEntity> templatePartsRenamed;
        public HashSet<ProjectEntity> TemplatePartsRenamed { get => templatePartsRenamed; }

        /// <summary>
        /// Updater fo templated parts.
        /// </summary>
        /// <param name="templatePartEntities">Part entities of the template.</param>
        /// <param name="assIdForQtyChange">Optionnal assembly id. If sets, the part quantities linked to the template ID will be updated.</param>
        /// <param name="updateMode">Update mode.</param>
        /// <param name="templatedPartsTable">Optional templated parts table. Loaded on initialization if not set.</param>
        /// <param name="templatePartsRenamed">Entities renamed</param>

        public TemplatedPartsUpdater(ProjectEntity[] templatePartEntities, int assIdForQtyChange = -1, TemplatedUpdateMode updateMode = TemplatedUpdateMode.Update, Part_Table templatedPartsTable = null, HashSet<ProjectEntity> templatePartsRenamed = null)
        {
            CanCancel = false;
            TradStatus = false;
            this.templatePartEntities = templatePartEntities;
            this.assIdForQtyChange = assIdForQtyChange;
            UpdateMode = updateMode;
            this.templatedPartsTable = templatedPartsTable;
            this.templatePartsRenamed = templatePartsRenamed;
        }

        /// <summary>
        /// Copies one template part onto its derived row, synchronizes its tolerance rows and, when
        /// key-assembly data is loaded, its assembly quantity; all changes land in tables already
        /// registered in spDatabase, so nothing is written until OnRun saves.
        /// </summary>
        private void UpdateTemplatedPart(Part_Row entityToUpdateRow, Part_Table partsSource, ProjectEntity projectEntity)
        {
            LockRequete lockRequete = new LockRequete("Part", new int[] { entityToUpdateRow.PCE_ID.ToInt32() }, Name);
            // If the lock cannot be taken the part is skipped silently, yet OnRun still counts it
            // as processed.
            if (!lockRequete.Add(true))
                return;

            try
            {
                // A template entity matches when its previous standard product name, or its part
                // name if none, equals the derived part's Source.
                Func<ProjectEntity, bool> matchesSource = (ent) => (ent.PreviousStandardProductName ?? ent.PartName) == projectEntity.Source;
                ProjectEntity partRenamed = templatePartsRenamed?.Count > 0 ? templatePartsRenamed.FirstOrDefault(matchesSource) : null;
                // A renamed entity is searched first and then resolved by PartId. Example: a
                // template renamed from "A" to "B" has PreviousStandardProductName "A"; a derived
                // part with Source "A" matches it, and the current template entity is found by its
                // id.
                ProjectEntity templatePartEntity = partRenamed != null ? templatePartEntities.FirstOrDefault((pce) => pce.PartId == partRenamed.PartId) : templatePartEntities.FirstOrDefault(matchesSource);

                // Thrown exceptions leave the OnRun loop before the save, so one unmatched part
                // aborts the whole run; the finally block still releases the lock.
                if (templatePartEntity == null)
                    throw new ArgumentNullException("Invalid part");

                Part_Row linkPartFromToRow = partsSource.FindPrimaryKey(templatePartEntity.PartId);

                if (linkPartFromToRow == null)
                    throw new ArgumentNullException("Invalid linked part");

                entityToUpdateRow.UpdateChildRow(linkPartFromToRow);
                // After a rename the source name is moved to the template's current name, so later
                // runs match on the new name.
                if (!string.IsNullOrWhiteSpace(templatePartEntity.PreviousStandardProductName))
                    entityToUpdateRow.PCE_SRC = templatePartEntity.PartName;

                // TOLERANCES
                List<int> rowsToRemove = new List<int>();
                // First pass over the derived part's tolerance rows: rows missing from the
                // template are collected, differing rows are overwritten from the template.
                // Removal is deferred because the table is being enumerated.
                foreach (PartTool_Row linkPartToolRow in assToolTable.Where((pt) => pt.PCE_ID.ToInt32() == entityToUpdateRow.PCE_ID.ToInt32()))
                {
                    PartTool_Row ptToolRow = partToolTable.FindPrimaryKey(templatePartEntity.PartId, linkPartToolRow.TOL_ID);

                    if (ptToolRow == null)
                    {
                        rowsToRemove.Add(linkPartToolRow.TOL_ID.ToInt32());
                        continue;
                    }
                    if (!ptToolRow.IsEquivalentTo(linkPartToolRow))
                        ptToolRow.CopyTo(linkPartToolRow);
                }
                foreach(int tolId in rowsToRemove)
                    assToolTable.Remove(assToolTable.FindPrimaryKey(entityToUpdateRow.PCE_ID, tolId));

                // Second pass adds template tolerance rows the derived part lacks, re-keyed to the
                // derived PCE_ID with revision reset to 0.
                foreach(PartTool_Row linkPartToolRow in partToolTable.Where((PartTool_Row pt) => pt.PCE_ID.ToInt32() == templatePartEntity.PartId))
                {
                    if (assToolTable.FindPrimaryKey(entityToUpdateRow.PCE_ID, linkPartToolRow.TOL_ID) == null)
                    {
                        PartTool_Row newRow = new(assToolTable.GetTable());
                        linkPartToolRow.CopyTo(newRow);
                        newRow.PCE_ID = entityToUpdateRow.PCE_ID;
                        newRow.PTO_REV = 0;
                        assToolTable.NewRow(newRow);
                    }
                }

                // Only non-empty in Update mode with assIdForQtyChange > 0, where OnRun loads it.
                if (keyAssTableEssential?.Count > 0)
                {
                    int assId = -1;

                    string projectName = templatePartEntities.First().ProjectName;
                    string assemblyName = templatePartEntities.First().AssemblyName;
                    Console.WriteLine(assIdForQtyChange == templatePartEntity.AssemblyId && templatePartEntity.AssemblyId == templatePartEntities[0].AssemblyId);

                    // Loaded once with the current template's assembly id and then reused for
                    // every later part in the run.
                    assemblyTable ??= Assembly_Factory.GetTemplatedAssemblies(projectName, new HashSet<int>() { templatePartEntity.AssemblyId });
                    // Finds the assembly in the derived part's project that has the template
                    // assembly's name; StringToRowFilter escapes the name for the row filter.
                    DataRow[] assRows = assemblyTable.SelectDataRows($"PRJ_ID={projectEntity.ProjectId} AND ASS_NAM = '{assemblyName.StringToRowFilter()}'");

                    if (assRows != null && assRows.Length > 0)
                        assId = assRows[0].ToSpRow<Assembly_Row>().ASS_ID.ToInt32();

                    DataRow[] keyAssRows = keyAssTableEssential.SelectDataRows($"ASS_ID = {assId} AND PCE_ID = {entityToUpdateRow.PCE_ID.ToInt32()}");

                    if (keyAssRows != null && keyAssRows.Length > 0)
                    {
                        // The template quantity comes from the assembly given by
                        // assIdForQtyChange, not from the derived part's assembly.
                        KeyAss_Row templateKeyAssRow = keyAssTable.FindPrimaryKey(assIdForQtyChange, templatePartEntity.PartId);
                        KeyAss_Row existingKeyAssRow = keyAssRows[0].ToSpRow<KeyAss_Row>();

                        if (templateKeyAssRow != null && existingKeyAssRow != null)
                        {
                            // now we update the key ass item
                            KeyAss_Item_Factory.FillKeyAssItem(keyAssItemTable, existingKeyAssRow.ASS_ID.ToInt32(), entityToUpdateRow.PCE_ID.ToInt32(), templateKeyAssRow.KEYR_QTY.ToInt32() - existingKeyAssRow.KEYR_QTY.ToInt32());
                            existingKeyAssRow.KEYR_QTY = templateKeyAssRow.KEYR_QTY;
                        }
                    }
                }

                ValvoNia.Base.Log.WriteLog(LogEventType.ActionUser, $"Updating part {projectEntity}", "", "");
            }
            finally
            {
                // Runs on every exit path, including the exceptions thrown above.
                lockRequete.Delete();
            }
        }

        /// <summary>
        /// Delete mode: finds the assembly holding the part through key-assembly rows, queues
        /// deletion of its key-assembly items, and queues a delete command for the part itself.
        /// </summary>
        private void GetTemplatedDeletedKeyAssTable(ProjectEntity entity)
        {
            int assId = -1;

            // With no template entities or no positive AssemblyId, assId stays -1 and the deletion
            // proceeds with -1.
            if (templatePartEntities?.Length > 0 && templatePartEntities[0].AssemblyId > 0)
            {
                assemblyTable ??= Assembly_Factory.GetTemplatedAssemblies(templatePartEntities.First().ProjectName, new HashSet<int>() { templatePartEntities[0].AssemblyId });
                if (assemblyTable?.Count > 0)
                {
                    // OnRun does not load this table in Delete mode, so it is loaded here once and
                    // reused for each deleted entity.
                    keyAssTable ??= KeyAss_Factory.GetByAssIds(assemblyTable.Select((ar) => ar.ASS_ID.ToInt32()).ToHashSet());
                    DataRow[] rows = keyAssTable.SelectDataRows($"PCE_ID = {entity.PartId}");

                    // The first matching row decides the assembly; a part found in no loaded
                    // assembly throws, which aborts the run before saving.
                    if (rows.Length > 0)
                        assId = rows[0]["ASS_ID"].ToInt32();
                    else
                        throw new ArgumentOutOfRangeException("Cant find AssId");
                }
            }

            KeyAss_Item_Table keyAssItem = KeyAss_Item_Factory.GetByPceIdAndAssId(entity.PartId, assId);
            if (keyAssItem != null)
            {
                // Registered with the database before its rows are deleted so the deletions are
                // committed by the single save in OnRun.
                spDatabase.Add(keyAssItem);
                keyAssItem.Delete(false);
            }
            // delete the part
            spDatabase.dbcExecAfterLastTable.Add(Part_Factory.GetDeleteCommand(-1, assId, entity.PartId, true));
        }

        /// <summary>
        /// Runs its body only once per instance; loads the derived parts table only when none was
        /// passed to the constructor, choosing the query by mode.
        /// </summary>
        public void Initialize()
        {
            if (!initialized)
            {
                if (templatedPartsTable == null)
                {
                    string projectName = templatePartEntities.First().ProjectName;
                    // We retrieve the best names for the future parts. It will have, if existing : 
                    // - the ProductName in priority
                    // - or the real PartName
                    if (UpdateMode == TemplatedUpdateMode.Add)
                    {
                        // Each pair is (name for the new part, template part name). Example: a
                        // product with ProductName "P1" and PartName "X" gives ("P1", "X"); a
                        // non-product, or a product with a blank ProductName, gives ("X", "X").
                        // The set drops duplicate pairs.
                        HashSet<(string, string)> partNames = templatePartEntities.Select((ent) =>
                        {
                            if (ent.IsProduct())
                            {
                                if (!string.IsNullOrWhiteSpace(ent.ProductName))
                                    return (ent.ProductName, ent.PartName);
                            }
                            return (ent.PartName, ent.PartName);
                        }).ToHashSet();
                        templatedPartsTable = Part_Factory.GetTemplatedNewParts(CurrentCompany.ID, projectName, partNames);
                    }
                    else
                    {
                        // When every template entity is a product, derived parts are looked up by
                        // name, the previous name taking precedence; otherwise by part id, with
                        // the renamed set passed along.
                        if (templatePartEntities?.Any() == true && templatePartEntities.All((ent) => ent.IsProduct()))
                        {
                            string[] names = templatePartEntities.Select(ent => ent.PreviousStandardProductName ?? ent.PartName).ToArray();
                            templatedPartsTable = Part_Factory.GetTemplatedParts(projectName, names);
                        }
                        else
                        {
                            HashSet<int> partId = templatePartEntities.Select(ent => ent.PartId).ToHashSet();
                            templatedPartsTable = Part_Factory.GetTemplatedParts(projectName, partId, templatePartsRenamed, true);
                        }
                    }
                }

                initialized = true;
            }
        }

        /// <summary>
        /// Every exit path sets param.Result from the collected exceptions, including cancellation
        /// and abort.
        /// </summary>
        protected override void OnRun(RunParam<TemplatedPartsInfos, TemplatedUpdaterResult> param)
        {
            OnLog(LogEventType.ActionUser, $"{Text}{TradEx.Updating}", "");
            OnStarted(Traduction.TradWord("Initialization"));
            try
            {
                // Caught below like any other failure, so a missing argument ends as an aborted
                // run.
                if (param.Args == null)
                    throw new ArgumentNullException("param");

                OnInitializing(Traduction.TradWord("Chargement"));
                Initialize();

                if (templatedPartsTable?.Count > 0)
                {
                    // get the entities to part from the project and the project infos
                    List<ProjectEntity> projectEntities = param.Args.PartEntities.Where((kvp) => kvp.Value).Select((kvp) => kvp.Key).ToList();

                    if (projectEntities != null && projectEntities.Count > 0)
                    {
                        NbTotal = projectEntities.Count;

                        // Template source rows that UpdateTemplatedPart copies from.
                        Part_Table partsToParse = Part_Factory.GetByIdList(templatePartEntities.Select((ent) => ent.PartId).ToList());
                        if (partsToParse == null)
                            throw new ArgumentNullException("no parts to update were found");

                        // All table changes accumulate in this one database and are written
                        // together by the save after the loop.
                        spDatabase = new SP_Database(transactionManager);
                        spDatabase.Add(templatedPartsTable);

                        // Tolerance and key-assembly tables are needed only by
                        // UpdateTemplatedPart, which only Update mode calls.
                        if (UpdateMode == TemplatedUpdateMode.Update)
                        {
                            partToolTable = PartTool_Factory.GetByPceIdList(templatePartEntities.Select((ent) => ent.PartId));
                            assToolTable = PartTool_Factory.GetByPceIdList(templatedPartsTable.Select((pr) => pr.PCE_ID.ToInt32()));
                            spDatabase.Add(assToolTable);

                            // Get assembly data
                            if (assIdForQtyChange > 0)
                            {
                                // keyAssTable holds the template assembly's rows for the template
                                // parts; keyAssTableEssential holds every key-assembly row of the
                                // derived parts and is registered so quantity changes are saved.
                                keyAssTable = KeyAss_Factory.GetByAssIdPceIds(assIdForQtyChange, templatePartEntities.Select((ent) => ent.PartId).ToHashSet());
                                keyAssTableEssential = KeyAss_Factory.GetByPceIds(templatedPartsTable.Select((pr) => pr.PCE_ID.ToInt32()).ToHashSet());

                                if (keyAssTableEssential != null)
                                    spDatabase.Add(keyAssTableEssential);

                                keyAssItemTable = KeyAss_Item_Factory.GetByPceIds(templatedPartsTable.Select((pr) => pr.PCE_ID.ToInt32()).ToHashSet());
                                if (keyAssItemTable != null)
                                    spDatabase.Add(keyAssItemTable);
                            }
                        }

                        // update parts : for each part of the project, we parse the catalog part and try to get a direct link
                        foreach (ProjectEntity projectEntity in projectEntities)
                        {
                            // Returning here skips the save, so no change from this run is
                            // written.
                            if (Cancel)
                                return;

                            switch (UpdateMode)
                            {
                                case TemplatedUpdateMode.Update:
                                    // Derived rows are keyed by project and part name; entities
                                    // without one are skipped but still counted.
                                    Part_Row row = templatedPartsTable.FindPrimaryKey(projectEntity.ProjectName, projectEntity.PartName); // from the project conf
                                    if (row != null)
                                        UpdateTemplatedPart(row, partsToParse, projectEntity);
                                    break;
                                case TemplatedUpdateMode.Add:
                                        assemblyTable ??= Assembly_Factory.GetTemplatedAssemblies(templatePartEntities.First().ProjectName, new HashSet<int>() { templatePartEntities.First().AssemblyId });
                                    int assId = -1;
                                    string assName = null;
                                    // The assembly row is selected where ASS_ID equals the
                                    // entity's ProjectId; with no match nothing is copied for that
                                    // entity.
                                    DataRow[] rows = assemblyTable.SelectDataRows("ASS_ID=" + projectEntity.ProjectId);
                                    if (rows != null && rows.Length > 0)
                                    {
                                        assId = rows[0].ToSpRow<Assembly_Row>().ASS_ID.ToInt32();
                                        assName = rows[0].ToSpRow<Assembly_Row>().ASS_NAM.ToStringValue();
                                        string partName = templatePartEntities.First().PartName;
                                        string source = projectEntity.PartName;
                                        // The copy uses the entity's Source when it is set and
                                        // differs from its part name, otherwise the part name.
                                        if (!string.IsNullOrWhiteSpace(projectEntity.Source) && projectEntity.Source != projectEntity.PartName)
                                            source = projectEntity.Source;
                                        ContractElement destElt = new ContractElement(Level.Part, templatePartEntities.First().PartId, ProjectGuid.Null, partName);
                                        ContractElement sourceElt = new ContractElement(Level.Assembly, assId, ProjectGuid.Null, assName);
                                        // Contract elements are copied between the assembly
                                        // element and the first template part, using that
                                        // template's quantity.
                                        Contract_Factory.CopieContractElements(destElt, sourceElt, source, templatePartEntities.First().Quantity, false);
                                    }
                                    break;
                                case TemplatedUpdateMode.Delete:
                                    GetTemplatedDeletedKeyAssTable(projectEntity);
                                    break;
                            }
                            NbProcessed++;
                            OnProgressChanged(-1, "", projectEntity);
                        }

                        if (spDatabase.Count > 0)
                            spDatabase.Save();
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception raised before the save means no change from this run is written.
                ReportException(ex);
                OnLog(ex, $"{Text}{TradEx.ExceptionOccur}");
                OnAborted(ex);
                return;
            }
            finally
            {
                param.Result = new TemplatedUpdaterResult(exceptions);
            }
        }
    }
}
