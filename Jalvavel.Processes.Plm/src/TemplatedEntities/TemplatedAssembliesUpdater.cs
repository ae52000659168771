/*
 * Pushes changes made on template assemblies onto the assemblies generated from them in a nesting
 * project, in one of three modes chosen by UpdateMode. OnRun calls Initialize to load the
 * templated assemblies, then loads the template rows and, for quantity changes, the key drawing
 * tables. It then walks each flagged assembly and dispatches it. Update copies template data, or
 * only its welds, onto the generated assembly. Add copies contract elements onto the matching
 * drawing. Delete queues removal of drawing items, guids and the assembly itself. Every touched
 * table is registered on one shared SP_Database and saved once at the end, and drawing and key
 * tables are cached in fields across iterations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Contract;
using NormeLin.Base.Lock;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.AssemblyBlockTooling;
using NormeLin.Plm.AssemblyWeld;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.KeyDwg_Guid;
using NormeLin.Plm.KeyDwg_Item;
using NormeLin.Plm.Part;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Nesting;

namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    public class TemplatedAssembliesUpdater : TemplatedUpdaterProcess <TemplatedAssembliesInfos, TemplatedUpdaterResult>
    {
        public override string Name =>   nameof(TemplatedAssembliesUpdater);
        public override string Text => "UpdateAssembliesTemplateProcess";
        
        /// <summary>
        /// The template assemblies whose changes are propagated. Their first element also supplies
        /// the project name and drawing used by the lazy drawing loads, so the array must not be
        /// empty.
        /// </summary>
        public ProjectEntity[] TemplateAssemblyEntities => this.templateAssemblyEntities;
        public Assembly_Table TemplatedAssembliesTable => this.templatedAssembliesTable;
        public HashSet<ProjectEntity> TemplateAssembliesRenamed => templateAssembliesRenamed;
        /// <summary>
        /// Read by OnRun when dwgIdForQtyChange is positive. It must be set before the run so the
        /// key drawing tables get loaded.
        /// </summary>
        public bool QtyUpdate { get => qtyUpdate; set => qtyUpdate = value; }
        /// <summary>
        /// When true, an Update only synchronises welds and block tooling and skips the row copy
        /// and the quantity step.
        /// </summary>
        public bool OnlyWeldsUpdate { get => onlyWeldsUpdate; set => onlyWeldsUpdate = value; }
        public int DwgIdForQtyChange => dwgIdForQtyChange;

        #region Fields
        private ProjectEntity[] templateAssemblyEntities;
        private Assembly_Table templatedAssembliesTable;
        /// <summary>
        /// Drawings loaded lazily by the Update quantity step, the Add case or the delete step,
        /// then reused for every later assembly of the run.
        /// </summary>
        private Drawing_Table drawingBuilded;
        /// <summary>
        /// In Update it holds the template key rows on dwgIdForQtyChange. In Delete it holds the
        /// key rows of every loaded drawing.
        /// </summary>
        private KeyDwg_Table keyDwgBuilded;
        private KeyDwg_Table buildedKeyDwgTool;
        private KeyDwg_Item_Table buildedKeyDwgItems;
        private HashSet<ProjectEntity> templateAssembliesRenamed;
        /// <summary>
        /// Welds of the template assembly. They are the reference for which target welds are
        /// created, updated or deleted.
        /// </summary>
        private AssemblyWeld_Table builded;
        /// <summary>
        /// Welds of the target assembly, reloaded for each assembly the weld update handles.
        /// </summary>
        private AssemblyWeld_Table buildedAsms;
        /// <summary>
        /// Block tooling of the target assembly. It is reset for each weld update and only loaded
        /// once a weld's two parts both resolve.
        /// </summary>
        private AssemblyBlockTooling_Table buildedBlocKTool;
        /// <summary>
        /// Drawing whose key rows give the template quantity. OnRun only loads quantity tables when
        /// this is above zero.
        /// </summary>
        private int dwgIdForQtyChange=-1;

        private bool qtyUpdate;
        private bool onlyWeldsUpdate;

        // The columns a template weld's copy leaves as they are (the part names and the other version's RSW_LEN/RSW_GAP/RSW_TYN,
        // which no table here holds).
        private static readonly string[] AssemblyWeldCopyExclusions = { "PCE_NAM1", "PCE_NAM2", "RSW_LEN", "RSW_GAP", "RSW_TYN" };
        #endregion
        /// <summary>
        /// Updates the nesting project assemblies template infos 
        /// exemple : renaming an assembly
        /// </summary>
        public TemplatedAssembliesUpdater(ProjectEntity[] templateAssemblyEntities, TemplatedUpdateMode updateMode, int dwgIdForQuantityChange, Assembly_Table templatedAssembliesTable = null, HashSet<ProjectEntity> templateAssembliesRenamed = null)
        {
            // Cancellation is turned off here, so the Cancel check in OnRun's loop relies on the
            // base process honouring this flag.
            this.CanCancel = false;
            this.TradStatus = false;
            this.templateAssemblyEntities = templateAssemblyEntities;
            this.UpdateMode = updateMode;
            // A value of zero or less disables the quantity tables in OnRun.
            this.dwgIdForQtyChange = dwgIdForQuantityChange;
            this.templatedAssembliesTable = templatedAssembliesTable;
            this.templateAssembliesRenamed = templateAssembliesRenamed;
        }

        /// <summary>
        /// Updates one generated assembly from its template. It locks the generated row, resolves
        /// its template through the renamed set or by name, and copies the template row or just its
        /// welds. When quantity tables are loaded, it also aligns the key drawing quantity and adds
        /// the difference as key drawing items.
        /// </summary>
        private void UpdateAssembliesTemplate(Assembly_Row assemblyUpdated, Assembly_Table updaters, string source)
        {
            // Verifie que le assembly, et l'assemblé sur lquel on veut travailler ne sont pas 
            // verrouillé. Si ils le sont pas on les verrouille

            LockRequete lck = new LockRequete(Assembly_Table.Description.Name, new[] { assemblyUpdated.ASS_ID.ToInt32() }, this.Name);

            // If the lock cannot be taken the assembly is skipped silently, yet OnRun still counts
            // it as processed.
            if (!lck.Add(true))
                return;

            try
            {
                // A renamed template is looked up by the source name, then matched by id. This is
                // because the template entity no longer carries that name.
                ProjectEntity assemblyRenamed = null;
                if (this.templateAssembliesRenamed != null && this.templateAssembliesRenamed.Count > 0)
                    assemblyRenamed = this.templateAssembliesRenamed.FirstOrDefault(i => i.AssemblyName == source);

                //get the assembly to update in the tree
                ProjectEntity tree;
                if (assemblyRenamed == null)
                    tree = this.TemplateAssemblyEntities.FirstOrDefault(ass => ass.AssemblyName == source);
                else
                    tree = this.TemplateAssemblyEntities.FirstOrDefault(ass => ass.AssemblyId == assemblyRenamed.AssemblyId);

                // These exceptions reach OnRun's catch, which aborts the whole run. The finally
                // below still releases the lock first.
                if (tree == null)
                    throw new ArgumentNullException("Template assembly");

                // The template row is taken from the table of template assemblies OnRun loaded by
                // the template ids.
                Assembly_Row a2 = updaters.FindPrimaryKey(tree.AssemblyId);

                if (a2 == null)
                    throw new ArgumentNullException(Ressource.EX_NullAssembly);

                // The early return still passes through the finally, so the lock is released.
                if (this.OnlyWeldsUpdate)
                {
                    UpdateAssemblyWeldTemplate(assemblyUpdated, a2);
                    return;
                }

                assemblyUpdated.UpdateChildRow(a2);

                // The quantity step runs only when OnRun loaded the generated assemblies' key
                // drawing rows, which needs QtyUpdate and a positive dwgIdForQtyChange.
                if (this.buildedKeyDwgTool != null && this.buildedKeyDwgTool.Count > 0)
                {
                    int drawingId = -1;
                    string projectName = this.TemplateAssemblyEntities.First().ProjectName;
                    string drawingRowName = this.TemplateAssemblyEntities.First().DrawingName;

                    Console.WriteLine(this.dwgIdForQtyChange == tree.DrawingId && tree.DrawingId == this.templateAssemblyEntities[0].AssemblyId);
                    // The drawings are loaded once, from the first template entity's project and
                    // this template's drawing, then reused for later assemblies.
                    if (drawingBuilded == null)
                        drawingBuilded = Drawing_Factory.GetTemplatedDrawings(projectName, 
                            new HashSet<int> { tree.DrawingId }, null);
                    // The drawing is matched on the generated assembly's COM_ID and the template
                    // drawing name, with the name escaped for the row filter.
                    var dwgRows = drawingBuilded.SelectDataRows($"[COMMANDE_ID] = '{assemblyUpdated.COM_ID}' and [DWG_NAM] = '{StringFunctions.StringToRowFilter(drawingRowName)}'");

                    // If no drawing row matches, drawingId stays at -1 and the key row filter
                    // below runs with -1.
                    if(dwgRows!=null && dwgRows.Length>0)
                    {
                        var builededDwg_Row = dwgRows[0].ToSpRow<Drawing_Row>();
                      
                            drawingId = builededDwg_Row.DWG_ID.ToInt32();
                       }   
                   

                    DataRow[] keyDwgRows = this.buildedKeyDwgTool.SelectDataRows (string.Format("DWG_ID = {0} and ASS_ID = {1}", drawingId
                             , assemblyUpdated.ASS_ID.ToInt32()));
                    if(keyDwgRows!=null && keyDwgRows.Length>0)
                    {
                        // The template's key row is read on dwgIdForQtyChange, not on the
                        // generated drawing, so its KEYD_QTY is the reference quantity.
                        var keyDwgRow = keyDwgBuilded.FindPrimaryKey(this.dwgIdForQtyChange, tree.AssemblyId);
                     

                        var builtKeyDwgRow = keyDwgRows[0].ToSpRow<KeyDwg_Row>();
                        if (keyDwgRow != null)
                        {
                            if (builtKeyDwgRow != null)
                            {
                                //recherche dans keyDwgPceItems la cle AssemblyId=tree.AssemblyId, 
                                KeyDwg_Item_Factory.FillKeyDwgItem(buildedKeyDwgItems, builtKeyDwgRow.DWG_ID.ToInt32(), builtKeyDwgRow.ASS_ID.ToInt32(), keyDwgRow.KEYD_QTY.ToInt32() - builtKeyDwgRow.KEYD_QTY.ToInt32());
                                builtKeyDwgRow.KEYD_QTY = keyDwgRow.KEYD_QTY;
                            }

                        }
                    }
                 }
            }
            finally
            {
                // on libere les verrou si il y en a
                if (lck != null)
                {
                    // The lock is released on every path, including the exceptions thrown above.
                    lck.Delete();
                    lck = null;
                }
            }
        }

        /// <summary>
        /// Synchronises the welds of the target assembly with those of the template setToMod.
        /// Template part names are resolved to part ids in the target's project and to key assembly
        /// item ids in the target assembly. Each template weld then creates or updates the target
        /// weld with the same key items and ABT_ORD, adding a Weld block tooling row when needed.
        /// Target welds and tooling with no template counterpart are queued for deletion.
        /// </summary>
        private void UpdateAssemblyWeldTemplate(Assembly_Row assemblyUpdated, Assembly_Row setToMod)
        {
            builded = AssemblyWeld_Factory.GetById(setToMod.ASS_ID.ToInt32(), true);
            buildedAsms = AssemblyWeld_Factory.GetById(assemblyUpdated.ASS_ID.ToInt32(), true);
            this.buildedBlocKTool = null;
            
            // A template with no welds is logged as an error and nothing is changed, including
            // existing target welds.
            if(this.builded is not null && !this.builded.Any())
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, "Assembly weld ClassContractId = 2 not found !");
                return;
            }

            // The target weld table is registered before any edits, so the rows added or updated
            // below are saved with the shared database.
            spDatabase.Add(this.buildedAsms);

            Part_Table prtModifier = null;
            KeyAss_Item_Table keyModifier = null;

            foreach (var elem in this.builded)
            {
                string pce1 = elem.PCE_NAM1.ToStringValue();
                string pce2 = elem.PCE_NAM2.ToStringValue();
                int pce1Id = -1;
                int pce2Id = -1;


                // The target project's parts are fetched for each template weld. Part ids are
                // found by the weld's part names.
                prtModifier = Part_Factory.GetByComIds(new HashSet<int> { assemblyUpdated.COM_ID.ToInt32() });
                if (prtModifier != null && prtModifier.Any())
                {
                    DataRow[] drs = prtModifier.SelectDataRows("[" + "PCE_NAM" + "] = '" + StringFunctions.StringToRowFilter(pce1) + "'");
                    if (drs.Length > 0)
                        pce1Id = drs[0]["PCE_ID"].ToInt32();

                    drs = prtModifier.SelectDataRows("[" + "PCE_NAM" + "] = '" + StringFunctions.StringToRowFilter(pce2) + "'");
                    if (drs.Length > 0)
                        pce2Id = drs[0]["PCE_ID"].ToInt32();
                }
                // A weld is only copied when both part names exist in the target project.
                // Otherwise it is skipped.
                if (pce1Id > 0 && pce2Id > 0)
                {
                    // Key items and block tooling are loaded once, on the first weld whose parts
                    // resolve. The tooling table is registered so new tooling rows are saved.
                    if (keyModifier == null)
                    {
                        keyModifier = KeyAss_Item_Factory.GetByAssIdWithPceInfo(assemblyUpdated.ASS_ID.ToInt32());
                        this.buildedBlocKTool = AssemblyBlockTooling_Factory.GetFromAssemblys(new HashSet<int> { assemblyUpdated.ASS_ID.ToInt32() });
                        spDatabase.Add(this.buildedBlocKTool);
                    }

                    // If a part name has no key item, -1 stays in both the lookup filter and the
                    // new weld's KEYRI columns.
                    int keyRepRef = -1;
                    int keyPerRset = -1;
                    if (keyModifier is not null && keyModifier.Any())
                    {
                        var drRef = keyModifier.SelectDataRows("[" + "PCE_NAM" + "] = '" + StringFunctions.StringToRowFilter(pce1) + "'");
                        if (drRef.Length > 0)
                            keyRepRef = drRef[0]["KEYASS_ITEM_ID"].ToInt32();

                        var drRep = keyModifier.SelectDataRows("[" + "PCE_NAM" + "] = '" + StringFunctions.StringToRowFilter(pce2) + "'");
                        if (drRep.Length > 0)
                            keyPerRset = drRep[0]["KEYASS_ITEM_ID"].ToInt32();

                        if (pce1Id > 0 && pce2Id > 0)
                        {
                            var abt = elem.ABT_ORD.ToInt32();
                            // An existing target weld is identified by its two key item ids and
                            // its ABT_ORD, not by part names.
                            var rows = buildedAsms.SelectDataRows(GetAssemblyWeldFilter(keyRepRef, keyPerRset, abt));
                            if (rows.Length == 0)
                            {
                                var newRow = new AssemblyWeld_Row(buildedAsms.GetTable());
                                if (newRow is null)
                                    continue;
                                var assId = assemblyUpdated.ASS_ID.ToInt32();
                                // Each weld order needs a block tooling row for the same ASS_ID
                                // and ABT_ORD. One of type Weld and origin Assembly is created
                                // only if it is absent.
                                if (this.buildedBlocKTool.SelectDataRows($"[ASS_ID]={assId} and [ABT_ORD]={abt}").Length == 0)
                                {
                                    var row = new AssemblyBlockTooling_Row(this.buildedBlocKTool.GetTable())
                                    {
                                        ASS_ID= assId,
                                        ABT_ORD= abt,
                                        ABT_TYPE= ValvoNia.Cad.Cam3D.ToolingType.Weld,
                                        ABT_ORI= ToolingOrigin.Assembly
                                    };
                                    this.buildedBlocKTool.NewRow(row);
                                }
                                // The template's columns are copied first, then the identity
                                // columns are overwritten with the target's assembly, part and key
                                // item ids.
                                newRow.UpdateWithDataRow(elem.DataRow,false, AssemblyWeldCopyExclusions);
                                //append new row
                                newRow.ASS_ID  = assId;
                                newRow.PCE_ID1  = pce1Id;
                                newRow.PCE_ID2  = pce2Id;
                                newRow.KEYRI_ID1  = keyRepRef;
                                newRow.KEYRI_ID2  = keyPerRset;

                                this.buildedAsms.NewRow(newRow);
                            }
                            else
                            {
                                //update existing row
                                var updateRow = rows[0].ToSpRow<AssemblyWeld_Row>();
                                // An existing weld keeps its own ids. Only the template columns
                                // outside the exclusions are copied onto it.
                                updateRow.UpdateWithDataRow(elem.DataRow, false, AssemblyWeldCopyExclusions);
                            }
                        }
                    }
                }
            }
            // Delete the obsolete welds
            if (this.buildedAsms is not null && this.buildedAsms.Any())
            {
                //Extract the row which need to be delete
                var rowsToDel = new List<AssemblyWeld_Row>();
                foreach (var item in this.buildedAsms)
                {
                    // Rows already marked deleted are skipped, since their fields are not read.
                    if (item.State == DataRowState.Deleted)
                        continue;
                    var n1 = item.PCE_NAM1.ToStringValue();
                    var n2 = item.PCE_NAM2.ToStringValue();
                    var abt = item.ABT_ORD.ToInt32();
                    // A target weld is obsolete when no template weld has the same PCE_NAM1,
                    // PCE_NAM2 and ABT_ORD.
                    if (builded.SelectDataRows(GetAswInfoFilter(n1, n2, abt)).Length == 0)
                    {
                        rowsToDel.Add(item);
                    }
                }

                // Obsolete welds are removed by an (ASS_ID, ABT_ORD) delete command queued on the
                // before-first-table list, rather than by deleting rows in the table.
                this.spDatabase.dbcExecBeforeFirstTable.Add(AssemblyWeld_Factory.GetDeleteByIdsCommand(rowsToDel.Select(r => new AswInfo(r.ASS_ID.ToInt32(),r.ABT_ORD.ToInt32())).ToHashSet()));
            }
        

            if (this.buildedBlocKTool is not null && this.buildedBlocKTool.Any())
            {
                //Extract the row which need to be delete
                var rowsToDel = new List<AssemblyBlockTooling_Row>();
                foreach (var item in this.buildedBlocKTool)
                {
                    // Tooling is kept only while some template weld has its ABT_ORD. Other orders
                    // are queued for deletion by ASS_ID and ABT_ORD.
                    if(this.builded.SelectDataRows("[ABT_ORD] = " + item.ABT_ORD.ToInt32()).Length==0)
                    {
                        rowsToDel.Add(item);
                    }
                }

                this.spDatabase.dbcExecBeforeFirstTable.Add(AssemblyBlockTooling_Factory.GetDeleteByIdsCommand(rowsToDel.Select(r => new AswInfo(r.ASS_ID.ToInt32(), r.ABT_ORD.ToInt32())).ToHashSet()));
            }
        }

        /// <summary>
        /// Builds the row filter that finds a target weld by its two key item ids and its weld
        /// order.
        /// </summary>
        private string GetAssemblyWeldFilter(int keyRepRef, int keyPerRset, int abt)
        {
            return $"KEYRI_ID1 = {keyRepRef} and KEYRI_ID2 = {keyPerRset} and ABT_ORD = {abt}";
        }

        /// <summary>
        /// Builds the row filter that finds a weld by its two part names, escaped for the row
        /// filter, and its weld order.
        /// </summary>
        private string GetAswInfoFilter(string pceName1, string pceName2,int abt)
        {
            return $"PCE_NAM1 = '{StringFunctions.StringToRowFilter(pceName1)}' and PCE_NAM2 = '{StringFunctions.StringToRowFilter(pceName2)}' and ABT_ORD = {abt}";
        }

        /// <summary>
        /// Runs the update for every assembly whose flag in Args.AssemblyEntities is true. Any
        /// exception is reported and aborts the run, and the result is always built from the
        /// collected exceptions in the finally.
        /// </summary>
        protected override void OnRun(RunParam<TemplatedAssembliesInfos, TemplatedUpdaterResult> param)
        {
            OnLog(LogEventType.Trace, Text + " process run", ""); 

            OnStarted(Traduction.TradWord("Started"));

            try
            {
                if (param.Args == null)
                    throw new ArgumentNullException("Parameters");

                OnInitializing(Traduction.TradWord("Initialization"));

                this.Initialize();


                // Nothing is done, and nothing saved, when Initialize found no templated
                // assemblies.
                if(this.templatedAssembliesTable != null && this.templatedAssembliesTable.Count > 0 )
                {
                    var updatedAssemblies = param.Args.AssemblyEntities.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();

                    if(updatedAssemblies != null && updatedAssemblies.Any())
                    {
                        this.NbTotal = updatedAssemblies.Count;
                        // One SP_Database gathers every table and queued command of the run, so
                        // all changes are saved together at the end.
                        this.spDatabase = new SP_Database(this.transactionManager);
                        this.spDatabase.Add(templatedAssembliesTable);
                        Assembly_Table builtAssemblies = null;

                        if (this.UpdateMode == TemplatedUpdateMode.Update)
                        {
                            // In Update mode the template assemblies are loaded by the template
                            // entity ids. UpdateAssembliesTemplate looks up each template row
                            // here.
                            builtAssemblies = Assembly_Factory.GetByIds(templateAssemblyEntities.Select(ent => ent.AssemblyId).ToHashSet());
                            if(builtAssemblies is null)
                            {
                                throw new ArgumentNullException("Builded Assmeblies");
                            }
                            if (this.dwgIdForQtyChange > 0) {
                                if(this.QtyUpdate)
                                {
                                    // The template key rows come from the quantity drawing. The
                                    // generated key rows and items come from the generated
                                    // assembly ids and are registered for saving.
                                    this.keyDwgBuilded = KeyDwg_Factory.GetByDwgIdAndAssIds(this.dwgIdForQtyChange, templateAssemblyEntities.Select(ent => ent.AssemblyId).ToHashSet());

                                    this.buildedKeyDwgTool= KeyDwg_Factory.GetByAssIds(templatedAssembliesTable.Select(ar => ar.ASS_ID.ToInt32()).ToHashSet());
                                    if (this.buildedKeyDwgTool is not null)
                                        this.spDatabase.Add(this.buildedKeyDwgTool);
                                    this.buildedKeyDwgItems = KeyDwg_Item_Factory.GetByAssIds(templatedAssembliesTable.Select(ar=>ar.ASS_ID.ToInt32()).ToHashSet());
                                    if (this.buildedKeyDwgItems is not null)
                                        this.spDatabase.Add(this.buildedKeyDwgItems);
                                }

                            }
                        }

                        foreach (var elem in updatedAssemblies)
                        {

                            // Cancelling returns before the save, so none of the queued changes
                            // are written.
                            if (Cancel)
                                return;

                            // The generated row is found by project and assembly name. An entity
                            // with no row is still counted in the progress.
                            Assembly_Row updaters = templatedAssembliesTable.FindPrimaryKey(elem.ProjectName, elem.AssemblyName);

                            if (updaters != null)
                            {
                                switch (UpdateMode)
                                {
                                    case TemplatedUpdateMode.Update:
                                        this.UpdateAssembliesTemplate(updaters, builtAssemblies, elem.Source);
                                        break;
                                    case TemplatedUpdateMode.Add:
                                        // Add mode loads the drawings once, from the first
                                        // template entity's project and drawing.
                                        if (this.drawingBuilded == null)
                                        {
                                            var projectName = this.TemplateAssemblyEntities.First().ProjectName;
                                            int drawingId = this.TemplateAssemblyEntities.First().DrawingId;
                                            drawingBuilded = Drawing_Factory.GetTemplatedDrawings(projectName, new HashSet<int> { drawingId }, null);
                                        }
                                        int drawingId2 = -1;
                                        string drawingName = null;
                                        // The first drawing of the entity's project receives a
                                        // copy of the first template assembly's contract elements,
                                        // under the entity's assembly name and with the template
                                        // quantity.
                                        var dwgRows = drawingBuilded.SelectDataRows($"[COMMANDE_ID] = '{elem.ProjectId}'");
                                        if (dwgRows is not null && dwgRows.Length > 0)
                                        {
                                            var dwgRow = dwgRows[0].ToSpRow<Drawing_Row>();
                                            drawingId2 = dwgRow.DWG_ID.ToInt32();
                                            drawingName = dwgRow.DWG_NAM.ToStringValue();
                                            var mergedContract = new ValvoNia.Base.ContractElement(Level.Assembly, templateAssemblyEntities.First().AssemblyId, ProjectGuid.Null, templateAssemblyEntities.First().AssemblyName);
                                            var newContract = new ValvoNia.Base.ContractElement(Level.Drawing, drawingId2, ProjectGuid.Null, drawingName);
                                            Contract_Factory.CopieContractElements(mergedContract, newContract, elem.AssemblyName, this.templateAssemblyEntities.First().Quantity, false);
                                        }
                                        break;
                                    case TemplatedUpdateMode.Delete:
                                        if (UpdateMode == TemplatedUpdateMode.Delete)
                                            this.DeleteAssembliesTemplate(updaters);
                                        break;
                                    default:
                                        break;
                                }                                
                            }                           
                            
                            NbProcessed++;
                                OnProgressChanged(-1, string.Empty, elem);
                        }

                        // Saving is skipped when no table was registered.
                        if (spDatabase.Count > 0)
                            spDatabase.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                ReportException(ex);
                this.OnLog(ex, "Exception : " + this.Text + "\nSee detail logs");
                this.OnAborted(ex);
            }
            finally
            {
                // The result is set in the finally so callers get the exceptions even after an
                // abort.
                param.Result = new TemplatedUpdaterResult(this.exceptions);
            }
        }

        /// <summary>
        /// Queues the deletion of one generated assembly. It finds the drawing holding it through
        /// the key drawing rows. Then it deletes its guid rows, when guids are managed, and its key
        /// drawing items, and queues the assembly delete command after the last table.
        /// </summary>
        private void DeleteAssembliesTemplate(Assembly_Row elem)
        {
            int dwgId = -1;
           
            // The drawing id is only resolved when the first template entity has a positive
            // DrawingId. Otherwise -1 is used for every lookup below.
            if (this.TemplateAssemblyEntities is not null && this.TemplateAssemblyEntities.Any() && this.TemplateAssemblyEntities[0].DrawingId>0)
            {
                if (drawingBuilded == null)
                {
                    var projectName = this.TemplateAssemblyEntities.First().ProjectName;
                    drawingBuilded = Drawing_Factory.GetTemplatedDrawings(projectName, new HashSet<int> { this.TemplateAssemblyEntities[0].DrawingId }, null);
                }

                if (drawingBuilded is not null && this.drawingBuilded.Any())
                {
                    if (this.keyDwgBuilded == null)
                    {
                        // The key rows of all loaded drawings are read once and reused for later
                        // deletions.
                        this.keyDwgBuilded = KeyDwg_Factory.GetByDwgIds(this.drawingBuilded.Select(dr => dr.DWG_ID.ToInt32()).ToHashSet());
                    }
                    var rows = this.keyDwgBuilded.SelectDataRows($"ASS_ID = {elem.ASS_ID.ToInt32()}");
                    // The first key row naming the assembly gives its drawing. An assembly with no
                    // key row aborts the run with this exception.
                    if (rows.Length > 0)
                        dwgId = rows[0]["DWG_ID"].ToInt32();
                    else
                        throw new ArgumentOutOfRangeException(nameof(elem));
                }
            }
            
            int assId = elem.ASS_ID.ToInt32();
            
            if(Param.GestionGuid)
            {
                var klassArchGuid = KeyDwg_Guid_Factory.GetByDwgIdAndAssId(dwgId, assId);
                if (klassArchGuid != null)
                {
                    spDatabase.Add(klassArchGuid);
                    // The table is registered before its rows are marked deleted, so the deletions
                    // are saved with the shared database.
                    klassArchGuid.Delete(false);
                }
            }
            
            var klassArch = KeyDwg_Item_Factory.GetByDwgIdAndAssId(dwgId, assId);
            if (klassArch != null )
            {
                spDatabase.Add(klassArch);
                klassArch.Delete(false);
            }
            // The assembly row itself is removed by a command queued after the last table, so the
            // item and guid rows go first.
            spDatabase.dbcExecAfterLastTable.Add(Assembly_Factory.GetDeleteCommand(dwgId, elem.ASS_ID.ToInt32(), true));
        }

        /// <summary>
        /// Loads the generated assemblies once per instance, and only when the constructor received
        /// no table. Add mode loads new assemblies of the current company by distinct template
        /// names. Other modes load by template ids, taking the renamed templates into account.
        /// </summary>
        public void Initialize()
        {
            if (!initialized)
            {
                if (templatedAssembliesTable == null)
                {
                    string projectName = this.TemplateAssemblyEntities.First().ProjectName;
                    if(UpdateMode == TemplatedUpdateMode.Add)
                    {
                        var namesAsm = templateAssemblyEntities.Select(ent => ent.AssemblyName).ToHashSet();
                        templatedAssembliesTable = Assembly_Factory.GetTemplatedNewAssemblies(CurrentCompany.ID, projectName, namesAsm.ToArray());
                    }
                    else
                    {
                        var assemblyIds = templateAssemblyEntities.Select(pr => pr.AssemblyId).ToHashSet();
                        templatedAssembliesTable = Assembly_Factory.GetTemplatedAssemblies(projectName, assemblyIds ,templateAssembliesRenamed, false);
                    }
                    
                }
                initialized = true;
            }
        }
    }


}
