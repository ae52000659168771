/*
 * Runs a subclass-defined action on the parts behind the items selected in an IPartActionContext,
 * and reports which parts were changed, left unchanged or reached the action step. OnRun calls
 * Process, which loops over the selected items, or over a single import number. For each item it
 * takes a lock, then gets the parts either from the view row itself at part level or from factory
 * tables at project, drawing and assembly level, and hands each part to ActionPartRow. Changes are
 * saved in batches, and after each save the worked parts have their managers disposed and the
 * garbage collector is run. When a ProcessingObject is supplied, the run is in auto-processing
 * mode and parts are filtered by master and finished state through the two CanBeActioned
 * overloads. The three id sets feed the returned PartActionResult.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm.Part;
using NormeLin.Plm.Part_Rev;
using NormeLin.Plm.PartLog;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.PartTool_Rev;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.PartView;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.KeyAss_Item;
using ValvoNia.Cad.Geometry.Array;
using Jalvavel.Processes.Plm.AutoProcessing;


namespace Jalvavel.Processes.Plm.PartAction
{
    public abstract partial class PartActionBase : ApplicationProcess<object, PartActionResult>
    {
        #region Variable locale

        /// <summary>
        /// Context that supplies the selection, the level, the import number, modification rights
        /// and the part view table. Process reads it without testing for null, so a context is
        /// required there, while OnRun and SubAssemblyManagement accept its absence.
        /// </summary>
        private IPartActionContext partActionForm = null;
        /// <summary>
        /// Passed unchanged to Process and from there to every ActionPartRow call as its param
        /// argument.
        /// </summary>
        private object parameter = null;
        /// <summary>
        /// Key assembly items of the element being processed, replaced for each item handled
        /// outside the part-level branch. UpdateMatrix applies matrices to them when a part has no
        /// view row attached.
        /// </summary>
        private KeyAss_Item_Table keyAssItems = null;
        /// <summary>
        /// Set only when a processing object is given to the constructor. Its ActiveOnMasterParts,
        /// ActiveOnFinishedParts and ActiveOnOtherParts flags decide which parts CanBeActioned lets
        /// through.
        /// </summary>
        private ProcessingObject processingObject = null;
        /// <summary>
        /// Keeps its default value unless a processing object is given. Process compares it with
        /// default(ExecutionContext) at part level, and GetPartsToProcess compares it with
        /// AutoProcessing above that level, to decide whether filtering applies.
        /// </summary>
        private ExecutionContext executionContext;

        /// <summary>
        /// Ids of parts whose action returned true, a null id being stored as 0. Like treatedParts,
        /// this set is a field that is never cleared here, so repeated runs of one instance keep
        /// adding to it.
        /// </summary>
        private HashSet<int> updatedParts = new HashSet<int>();
        /// <summary>
        /// Ids of every part that reached the action step, whether it changed or not. Above part
        /// level this includes parts that the auto-processing filter kept from the action.
        /// </summary>
        private HashSet<int> treatedParts = new HashSet<int>();

        #endregion

        #region Variable publique

        /// <summary>
        /// Mode passed to GetSelectedItem when no import number is set. Subclasses override it to
        /// change which items are gathered for the run.
        /// </summary>
        public virtual PartActionMode Mode
        {
            get { return PartActionMode.Selection; }
        }

        /// <summary>
        /// Affichage des données non mis à jour
        /// </summary>
        public virtual bool DisplayNotUpdatedParts
        {
            // Copied into the PartActionResult, which also holds the set of parts whose action
            // returned false.
            get { return false; }
        }

        #endregion

        #region Variable héritée

        /// <summary>
        /// Name and Text both come from GetDescription. Name is also the owner text written into
        /// every lock request.
        /// </summary>
        public override string Name
        {
            get { return GetDescription(); }
        }

        public override string Text
        {
            get { return GetDescription(); }
        }

        #endregion

        #region Variable protégée

        /// <summary>
        /// Reads false when no context is attached.
        /// </summary>
        protected bool SubAssemblyManagement
        {
            get { return partActionForm?.SubAssemblyManagement ?? false; }
        }

        /// <summary>
        /// Fenêtre de paramétrage associée
        /// </summary>
        protected IPartActionContext PartActionForm
        {
            get { return partActionForm; }
        }

        #endregion

        #region abstract

        /// <summary>
        /// Méthode permettant d'effectuer l'action
        /// </summary>
        /// <param name="partRow">PartRow à traiter</param>
        /// <param name="checkedElementName">Surnom à utiliser pour la PartRow fourni par la méthode</param>
        /// <param name="param"></param>
        /// <param name="multiPart">vrai s'il y a plus d'une pièce modifiée</param>
        protected abstract bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart);
        /// <summary>
        /// Supplies the text used for Name and Text, and so for the owner of each lock.
        /// </summary>
        protected abstract string GetDescription();

        #endregion

        #region Constructor

        /// <summary>
        /// Passing a processing object switches the action into auto-processing mode. Without one,
        /// every part at part level, and every loaded part above that level, is offered to
        /// ActionPartRow.
        /// </summary>
        public PartActionBase(IPartActionContext partActionForm, object parameter, ProcessingObject processingObject = null)
        {
            this.parameter = parameter;
            this.partActionForm = partActionForm;

            // Cancellation is allowed. Process polls Cancel before each item, before each part
            // above part level, and after each save.
            this.TradStatus = false;
            this.CanCancel = true;

            // Any non-null processing object turns on auto-processing, whatever its flags are.
            if (processingObject is object)
            {
                this.executionContext = ExecutionContext.AutoProcessing;
                this.processingObject = processingObject;
            }
        }

        #endregion

        #region OnRun

        /// <summary>
        /// A cancellation surfaces as OperationCanceledException and is swallowed here. In that
        /// case param.Result is left unset, and the final progress report and RefreshDisplay are
        /// skipped.
        /// </summary>
        protected override void OnRun(RunParam<object, PartActionResult> param)
        {
            try
            {
                // Display updates are suspended before the work starts. Only the path that does
                // not cancel reaches RefreshDisplay afterwards.
                partActionForm?.SuspendDisplay(true);

                // The worker thread takes the application culture, so the formatted progress texts
                // and the conversions done during the run follow it.
                System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;

                param.Result = Process(parameter);

                this.OnProgressChanged(100, "", null);

                if (partActionForm is object)
                    partActionForm.RefreshDisplay();
            }
            catch (OperationCanceledException)
            { }
        }

        /// <summary>
        /// Drives the whole run and returns the id sets. Project items are skipped when the
        /// matching function object is missing or lacks modification rights. Part-level items are
        /// handled one view row at a time and saved through the view table's current database.
        /// Other levels, and import mode, load parts, tools and key assembly items into a new
        /// SP_Database for each item. The finally block removes any database this method attached
        /// itself, even when the run is cancelled.
        /// </summary>
        private PartActionResult Process(object param)
        {
            // Parts held in memory since the last save. ClearWorkedParts disposes their managers
            // and empties the list after each save.
            List<Part_Row> workedParts = new List<Part_Row>();
            bool databaseAdded = false;

            // When the view table has no current database, a temporary one is attached so that
            // part-level saves through CurrentDatabase have a target. databaseAdded records that
            // it must be removed at the end.
            if (partActionForm.PartViewTable is object)
            {
                if (partActionForm.PartViewTable.CurrentDatabase is null)
                {
                    partActionForm.PartViewTable.AddToDatabase(new SP_Database());
                    databaseAdded = true;
                }
            }

            HashSet<int> notUpdatedParts = new HashSet<int>();
            List<object> items = null;

            try
            {

            // An import number replaces the selection with one boxed int, so the loop runs once
            // and GetId and GetName are not called.
            if (partActionForm.NoImport is object)
            {
                items = new List<object>();
                items.Add(partActionForm.NoImport.Value);
            }
            else
            {
                items = partActionForm.GetSelectedItem(Mode);
            }

            // A null or empty selection skips all work. The result then holds only what the field
            // sets already contained.
            if ((items is object) && (items.Count > 0))
            {
                int modifiedCount = 0;
                int progress = 0;

                this.OnProgressChanged(0, "", null);

                // Each pass handles one selected element in this order: rights check, cancel
                // check, lock, load, action, save.
                for (int i = 0; i < items.Count; i++)
                {
                    bool isStandardProject = false;

                    if (partActionForm.SelectedLevel.GetValueOrDefault() == Level.Project)
                    {
                        Project_Row projectRow = items[i] as Project_Row;
                        // A project counts as standard when its COM_STD converts to 1. A null
                        // value, or a row of another type, counts as not standard.
                        if (projectRow is object && projectRow.COM_STD.ToInt32(0) == 1)
                            isStandardProject = true;
                    }

                    // Project items need modification rights. Standard projects check
                    // FunctionProjectComposer, others check FunctionPart, and a missing function
                    // object also skips the item.
                    if (partActionForm.SelectedLevel.GetValueOrDefault() == Level.Project)
                    {
                        if (isStandardProject)
                        {
                            if (!(partActionForm.FunctionProjectComposer is object && partActionForm.FunctionProjectComposer.bModification))
                                continue;
                        }
                        else if (!(partActionForm.FunctionPart is object) || !partActionForm.FunctionPart.bModification)
                            continue;
                    }

                    // Cancellation is checked before the lock is taken, so leaving here never
                    // leaves an element locked.
                    if (this.Cancel)
                        throw new OperationCanceledException();

                    // -1 marks an element without an id. Such an item still gets a progress line
                    // but no lock, action or save of its own.
                    int elementId = -1;
                    string elementName = null;

                    // With an import number the name stays null, so the progress text is formatted
                    // with a null name.
                    if (partActionForm.NoImport is object)
                    {
                        elementId = partActionForm.NoImport.Value;
                        elementName = null;
                    }
                    else if (partActionForm.SelectedLevel is object)
                    {
                        elementId = GetId(items[i], partActionForm.SelectedLevel.Value);
                        elementName = GetName(items[i], partActionForm.SelectedLevel.Value);
                    }
                    else throw new InvalidOperationException();

                    // The looked-up format receives the element name, the one-based position and
                    // the item count. For example, the third of seven items passes 3 and 7.
                    string progressText = string.Format(abc.lch(104346), elementName, i + 1, items.Count);

                    // Above part level one item can hold many parts, so -1 is sent with the text
                    // and the inner part loop reports percentages. At part level the outer
                    // percentage is reused.
                    if (partActionForm.SelectedLevel.GetValueOrDefault() != Level.Part)
                        this.OnProgressChanged(-1, progressText, null);
                    else
                        this.OnProgressChanged(progress, progressText, null);

                    if (elementId != -1)
                    {
                        // The lock covers the parts of the element and names this action as owner.
                        // The finally block below deletes it.
                        LockRequete lockRequest = GetLockRequest(partActionForm, Name, elementId);

                        // When Add(true) returns false, the item is skipped without notice and no
                        // id is recorded for it.
                        if (lockRequest.Add(true))
                        {
                            try
                            {
                                OnLoadData(partActionForm.SelectedLevel, elementId);

                                // At part level without a positive import number, the work happens
                                // on the view row itself. Every other case, including import mode,
                                // goes to the table-loading branch below.
                                if (partActionForm.SelectedLevel.GetValueOrDefault() == Level.Part && !(partActionForm.NoImport.GetValueOrDefault() > 0))
                                {
                                    PartView_Row partViewRow = items[i] as PartView_Row;

                                    if (partViewRow is object)
                                    {
                                        // Product rows get no action and no recorded id, but the
                                        // progress and batch-save steps after this block still run
                                        // for them.
                                        if (!(partViewRow.RowIsProduct))
                                        {
                                            Part_Row partRow = partViewRow.GetPartRow();

                                            // The view row stays linked to the part while the
                                            // action runs, so UpdateMatrix writes matrices to the
                                            // view row. The link is cut again after the action.
                                            workedParts.Add(partRow);
                                            partRow.PartViewRow = partViewRow;

                                            bool actioned = false;

                                            // Outside auto-processing every part is offered to the
                                            // action. In auto-processing, the Part_Row overload of
                                            // CanBeActioned must accept the part first, otherwise
                                            // it is recorded as not updated. multiPart is true
                                            // whenever more than one item was selected.
                                            if (executionContext == default(ExecutionContext))
                                                actioned = ActionPartRow(partViewRow.GetPartRow(), elementName, param, (items.Count > 1));
                                            else if (CanBeActioned(partViewRow.GetPartRow()))
                                                actioned = ActionPartRow(partViewRow.GetPartRow(), elementName, param, (items.Count > 1));

                                            if (actioned)
                                            {
                                                // UpdateParttool is called only when the view row
                                                // carries a part id.
                                                if (partViewRow.PCE_ID.ToInt32(-1) != -1)
                                                    partViewRow.UpdateParttool(true);

                                                updatedParts.Add(partViewRow.PCE_ID.ToInt32(0));
                                                modifiedCount++;
                                            }
                                            else
                                                notUpdatedParts.Add(partRow.PCE_ID.ToInt32(0));

                                            treatedParts.Add(partViewRow.PCE_ID.ToInt32(0));

                                            partRow.PartViewRow = null;
                                        }
                                    }

                                    // The percentage uses the zero-based index, so four items
                                    // report 0, 25, 50 and 75. The 0 is not sent again because it
                                    // equals the starting value, and the final 100 comes from
                                    // OnRun.
                                    int percent = (int)Math.Round((double)i / (double)items.Count * 100.0);

                                    if (percent != progress)
                                    {
                                        progress = percent;
                                        this.OnProgressChanged(progress, progressText, null);
                                    }

                                    // Saves once more than ten actioned parts have built up since
                                    // the last save, and always after the last item, so changes
                                    // leave memory in batches.
                                    if (modifiedCount > 10 || i + 1 == items.Count)
                                    {
                                        partActionForm.PartViewTable.CurrentDatabase.Save();
                                        ClearWorkedParts(workedParts);

                                        // Cancel is checked only after the save, so the work done
                                        // up to this point has already been written.
                                        if (this.Cancel)
                                            throw new OperationCanceledException();

                                        modifiedCount = 0;
                                    }
                                }
                                else
                                {
                                    // hasUpdatedPart decides whether the parent element's check
                                    // state is reset after the loop.
                                    bool hasUpdatedPart = false;
                                    PartTool_Table partTools = null;
                                    Part_Table parts = null;

                                    if (partActionForm.NoImport is object)
                                    {
                                        int importNumber = partActionForm.NoImport.Value;

                                        partTools = PartTool_Factory.GetForImportNumber(importNumber);
                                        // In import mode only, the tool table gets a primary key
                                        // made of two columns looked up by number.
                                        partTools.SetPrimaryKey(new string[] { abc.lch(104097), abc.lch(104120) });
                                        parts = Part_Factory.GetByImportNumber(importNumber);
                                        keyAssItems = KeyAss_Item_Factory.GetForImport(importNumber);
                                    }
                                    else if (partActionForm.SelectedLevel is object)
                                    {
                                        partTools = GetPartTools(partActionForm.SelectedLevel.Value, elementId);
                                        parts = GetParts(partActionForm.SelectedLevel.Value, elementId);
                                        keyAssItems = GetKeyAssItems(partActionForm.SelectedLevel.Value, elementId);
                                    }
                                    else throw new InvalidOperationException();

                                    // A new database for each element gathers parts, tools and key
                                    // assembly items, so that each Save below covers all of them.
                                    SP_Database database = new SP_Database();
                                    database.Add(parts);
                                    database.Add(partTools);
                                    database.Add(keyAssItems);

                                    // With revision management on, empty revision tables are
                                    // attached, and every tool row takes the revision count of the
                                    // first part.
                                    if (Param.GestionRevision)
                                    {
                                        Part_Rev_Table partRevs = Part_Rev_Factory.GetPartRevEmpty();
                                        parts.PartRevTable = partRevs;
                                        database.Add(partRevs);

                                        PartTool_Rev_Table partToolRevs = PartTool_Rev_Factory.GetPartToolRevEmpty();

                                        foreach (PartTool_Row toolRow in partTools)
                                            toolRow.ComNbRev = parts[0].ComNbRev;

                                        partTools.ParttoolRevTable = partToolRevs;
                                        database.Add(partToolRevs);
                                    }

                                    // With part logging on, an empty log table is attached to the
                                    // parts and linked to them by a dependency on a key column
                                    // looked up by number.
                                    if (Param.GestionLogPiece)
                                    {
                                        PartLog_Table partLogs = PartLog_Factory.GetEmpty();
                                        parts.PartLogTable = partLogs;
                                        database.Add(partLogs);

                                        database.AddDependency(partLogs, new string[] { abc.lch(104097) }, parts, new string[] { abc.lch(104097) }, abc.lch(104127));
                                    }

                                    // An element without parts skips the action loop and its
                                    // saves, and hasUpdatedPart stays false.
                                    if (parts.Count > 0)
                                    {
                                        int partIndex = 0;
                                        progress = 0;

                                        // Null outside auto-processing, which lets every part
                                        // through. In auto-processing it holds only the ids
                                        // accepted by the DataRow overload of CanBeActioned.
                                        HashSet<int> partsToProcess = GetPartsToProcess(parts);

                                        this.OnProgressChanged(0, "", null);

                                        foreach (Part_Row partRow in parts)
                                        {
                                            if (this.Cancel)
                                                throw new OperationCanceledException();

                                            workedParts.Add(partRow);
                                            // The shared tool table is attached to the part only
                                            // while its action runs, and is detached after the
                                            // bookkeeping below.
                                            partRow.PartToolTable = partTools;

                                            bool actioned = false;

                                            // Parts missing from the filter are not actioned and
                                            // end up in both notUpdatedParts and treatedParts.
                                            // multiPart is always false in this branch.
                                            if (partsToProcess is null || partsToProcess.Contains(partRow.PCE_ID.ToInt32(0)))
                                                actioned = ActionPartRow(partRow, partRow.PCE_NAM.ToString(), param, false);

                                            if (actioned)
                                            {
                                                updatedParts.Add(partRow.PCE_ID.ToInt32(0));

                                                hasUpdatedPart = true;

                                                // After a part changes, its tool correspondences are
                                                // reassigned. The filter then collects the tool ids
                                                // that now belong to this part into BradavanUsi, and is
                                                // cleared again so that later parts see the whole
                                                // table.
                                                PartTool_Factory.AffecteUsiCorrespondance(partRow.PCE_ID.ToInt32(0), partRow.GetManager(false).Cam, partTools, partRow.ComNbRev, partRow, partRow.PRF_CAT, null);

                                                partTools.Filter = string.Format(abc.lch(104002), partRow.PCE_ID);

                                                partRow.BradavanUsi = new List<int>();

                                                foreach (PartTool_Row toolRow in partTools)
                                                    partRow.BradavanUsi.Add(Convert.ToInt32(toolRow.TOL_ID));

                                                partTools.Filter = null;
                                            }
                                            else
                                                notUpdatedParts.Add(partRow.PCE_ID.ToInt32(0));

                                            treatedParts.Add(partRow.PCE_ID.ToInt32(0));

                                            partRow.PartToolTable = null;
                                            partIndex++;
                                            // Every part counts toward the batch here, whether
                                            // actioned or not. At part level, only actioned parts
                                            // count.
                                            modifiedCount++;

                                            // The percentage uses the one-based partIndex. For
                                            // example, part 3 of 8 gives 37.5, which Math.Round
                                            // turns into 38.
                                            int percent = (int)Math.Round((double)partIndex / (double)parts.Count * 100.0);

                                            if (percent != progress)
                                            {
                                                progress = percent;
                                                // In import mode the text shows the part position
                                                // and the part count instead of the element text.
                                                this.OnProgressChanged(progress, (partActionForm.NoImport is object) ? string.Format(abc.lch(104031), partIndex, parts.Count) : progressText, null);
                                            }

                                            // Saves each time more than ten parts have been seen.
                                            // With 25 parts, saves follow parts 11 and 22, and the
                                            // final save below covers the last three.
                                            if (modifiedCount > 10)
                                            {
                                                database.Save();
                                                ClearWorkedParts(workedParts);

                                                if (this.Cancel)
                                                    throw new OperationCanceledException();

                                                modifiedCount = 0;
                                            }
                                        }

                                        // Final save for the parts left after the last batch. It
                                        // runs for every element that had parts.
                                        database.Save();
                                        ClearWorkedParts(workedParts);

                                        if (this.Cancel)
                                            throw new OperationCanceledException();

                                        this.OnProgressChanged(100, progressText, null);
                                    }

                                    // When at least one part changed, the parent element's part
                                    // check state is reset to No.
                                    if (hasUpdatedPart)
                                    {
                                        // There is no Part case and no default case, so any other
                                        // level leaves check states as they are.
                                        switch (partActionForm.SelectedLevel)
                                        {
                                            case Level.Project:
                                                ((Project_Row)items[i]).SetPartCheckState(PartCheckState.No);
                                                break;

                                            case Level.Drawing:
                                                ((Drawing_Row)items[i]).SetPartCheckState(PartCheckState.No);
                                                break;

                                            case Level.Assembly:
                                                AssemblyView_Row assemblyViewRow = (AssemblyView_Row)items[i];
                                                assemblyViewRow.SetPartCheckState(PartCheckState.No);

                                                // Disposing the assembly manager and raising the 3D
                                                // property notification go through OnInvokeMethod,
                                                // with the row captured by the delegate.
                                                OnInvokeMethod(new MethodInvoker(delegate ()
                                                {
                                                    assemblyViewRow.GetAssemblyRow().DisposeManager();
                                                    assemblyViewRow.GetAssemblyRow().NotifyCam3DPropertyChanged();
                                                }));
                                                break;
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                // The lock is deleted even when the action throws or the run is
                                // cancelled.
                                if (lockRequest is object)
                                {
                                    lockRequest.Delete();
                                    lockRequest = null;
                                }
                            }
                        }
                    }
                }

                // Saves and releases part-level parts left over when the last items were skipped
                // before their batch save. Above part level, each element's final save has already
                // emptied the list.
                if (workedParts.Count > 0)
                {
                    partActionForm.PartViewTable.CurrentDatabase.Save();
                    ClearWorkedParts(workedParts);
                }
            }
            }
            finally
            {
                // The temporary database is removed both on normal exit and on cancellation,
                // before the exception reaches OnRun.
                if (databaseAdded)
                    partActionForm.PartViewTable.RemoveFromDataBase();
            }

            // OnCompleted is raised, and a result is built, only when no exception has left the
            // loop.
            PartActionResult result = new PartActionResult(DisplayNotUpdatedParts, notUpdatedParts, updatedParts, treatedParts);

            this.OnCompleted("");

            return result;
        }

        /// <summary>
        /// Builds the part information table used by the auto-processing filter. It starts from the
        /// import number, or else from the ids of the items selected in Selection mode, whatever
        /// Mode returns. Param.bPreAssemblage is passed along, and having neither an import number
        /// nor a level throws.
        /// </summary>
        private DataTable GetDataTableForFilter()
        {
            DataTable dt = null;

            if (partActionForm.NoImport is object)
            {
                dt = Part_Factory.GetPartInfoForElementList(partActionForm.NoImport.Value);
            }
            else if (partActionForm.SelectedLevel is object)
            {
                Level selectedLevel = partActionForm.SelectedLevel.Value;
                List<object> selectedItems = partActionForm.GetSelectedItem(PartActionMode.Selection);

                IEnumerable<int> ids = selectedItems.Select(o => GetId(o, selectedLevel));

                dt = Part_Factory.GetPartInfoForElementList(selectedLevel, ids, Param.bPreAssemblage);
            }
            else throw new InvalidOperationException();

            return dt;
        }

        /// <summary>
        /// Méthode permettant de récupérer les pièces à traiter en mode autopro
        /// </summary>
        /// <param name="partList"></param>
        /// <returns></returns>
        private HashSet<int> GetPartsToProcess(Part_Table partList)
        {
            // Returns null outside auto-processing. Otherwise the ids come from the
            // GetDataTableForFilter query, one for each row the DataRow overload accepts, with a
            // null id giving 0.
            HashSet<int> partIds = null;

            if (executionContext != ExecutionContext.AutoProcessing)
                return partIds;

            partIds = new HashSet<int>();

            foreach (DataRow item in GetDataTableForFilter().Rows)
                // Mise à jour uniquement si le besoin s'en fait sentir
                if (CanBeActioned(item))
                    partIds.Add(item[abc.lch(110522)].ToInt32(0));

            return partIds;
        }

        /// <summary>
        /// Tests the flags in priority order. All three on accepts every part. Otherwise master
        /// mode accepts only master or registered parts, then finished mode accepts only finished
        /// or registered parts, and with neither only parts that are in neither state. With master
        /// and other both on, a plain part is therefore rejected because the master branch returns
        /// first, and with all flags off plain parts are still accepted.
        /// </summary>
        private bool CanBeActioned(Part_Row partRow)
        {
            if (processingObject.ActiveOnMasterParts && processingObject.ActiveOnFinishedParts && processingObject.ActiveOnOtherParts)
                return true;

            if (processingObject.ActiveOnMasterParts)
            {
                MasterPartState masterPartState = partRow.GetMasterPartState();

                return masterPartState == MasterPartState.IsMasterPart || masterPartState == MasterPartState.IsRegistered;
            }

            if (processingObject.ActiveOnFinishedParts)
            {
                var finisheState = partRow.GetFinishedPieceState();
                return finisheState == FinishedPieceState.IsFinished
                    || finisheState == FinishedPieceState.IsRegistered;
            }

            var finishedState = partRow.GetFinishedPieceState();
            var masterState = partRow.GetMasterPartState();

            return finishedState == FinishedPieceState.None
                && masterState == MasterPartState.None;
        }

        /// <summary>
        /// Unlike the Part_Row overload, the flags combine here: a part is accepted when any flag
        /// matching its state is on. A part that is both finished and master passes if either flag
        /// is set, and a part in neither state needs ActiveOnOtherParts. Missing state values count
        /// as None.
        /// </summary>
        private bool CanBeActioned(DataRow dataRow)
        {
            MasterPartState masterState = dataRow[abc.lch(110183)].ToEnumType(MasterPartState.None);
            FinishedPieceState finisheState = dataRow[abc.lch(110195)].ToEnumType(FinishedPieceState.None);

            bool canBeActionned = false;
            bool isOtherPart = true;

            if (finisheState == FinishedPieceState.IsFinished || finisheState == FinishedPieceState.IsRegistered)
            {
                if (processingObject.ActiveOnFinishedParts)
                    canBeActionned = true;

                isOtherPart = false;
            }

            if (masterState == MasterPartState.IsMasterPart || masterState == MasterPartState.IsRegistered)
            {
                if (processingObject.ActiveOnMasterParts)
                    canBeActionned = true;

                isOtherPart = false;
            }

            if (isOtherPart && processingObject.ActiveOnOtherParts)
                canBeActionned = true;

            return canBeActionned;
        }

        /// <summary>
        /// Méthode appelée pour préparer un traitement
        /// </summary>
        /// <param name="param"></param>
        protected virtual void OnProcessStarting(object param) { }

        /// <summary>
        /// Méthode appelée lors du chargement de éléments
        /// </summary>
        /// <param name="level"></param>
        /// <param name="elementId"></param>
        protected virtual void OnLoadData(Level? level, int elementId) { }

        /// <summary>
        /// Méthode permettant de mettre à jour la matrice d'une pièce
        /// </summary>
        /// <param name="partRow"></param>
        /// <param name="matrix"></param>
        protected void UpdateMatrix(Part_Row partRow, Matrix matrix)
        {
            // A part reached through a view row gets the matrix on the view row only, and its key
            // assembly items are left as they are.
            if (partRow.PartViewRow is object)
            {
                partRow.PartViewRow.UpdateItemMatrix(matrix);
                return;
            }

            if (keyAssItems is object)
            {
                // Otherwise each key assembly item with the same part id and a stored matrix
                // becomes its old matrix times the given one, in that order. The matches are
                // copied into a list before they are changed.
                foreach (KeyAss_Item_Row current in keyAssItems.Where(it => it.PCE_ID.ToInt32(0) == partRow.PCE_ID.ToInt32(0)).ToList())
                {
                    if (current is object && (object)current.KEYRI_MAT != DBNull.Value)
                        current.Matrix = current.Matrix * matrix;
                }
            }
        }

        #endregion

        #region Méthodes privés et statiques

        /// <summary>
        /// Méthode permettant d'effacer les pièces en mémoire
        /// </summary>
        /// <param name="workedParts"></param>
        private static void ClearWorkedParts(List<Part_Row> workedParts)
        {
            // Managers are disposed first so the objects they hold can be released. Collecting,
            // waiting for finalizers and collecting again then also reclaims the objects freed by
            // those finalizers.
            foreach (Part_Row part in workedParts)
                part.DisposeManager();

            workedParts.Clear();

            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Méthode permettant de récupérer l'id de l'élément à appliqué l'action
        /// </summary>
        /// <param name="item"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public static int GetId(object item, Level level)
        {
            // Casts the item to the row type of the level and returns its id column, with a null
            // id giving 0. Process and GetDataTableForFilter both rely on items matching the
            // level, since a wrong type makes the cast throw.
            if (item is null)
                throw new ArgumentNullException(abc.lch(109933));

            switch (level)
            {
                case Level.Project:
                    return ((Project_Row)item).COM_ID.ToInt32(0);

                case Level.Drawing:
                    return ((Drawing_Row)item).DWG_ID.ToInt32(0);

                case Level.Assembly:
                    return ((AssemblyView_Row)item).ASS_ID.ToInt32(0);

                case Level.Part:
                    return ((PartView_Row)item).PCE_ID.ToInt32(0);

                default:
                    throw new ArgumentOutOfRangeException(abc.lch(109873));
            }
        }
        private static string GetName(object item, Level level)
        {
            // Uses the same casts as GetId and returns the name column as text, which Process uses
            // only in the progress display.
            if (item is null)
                throw new ArgumentNullException(abc.lch(109879));

            switch (level)
            {
                case Level.Project:
                    return ((Project_Row)item).COM_NAM.ToString();

                case Level.Drawing:
                    return ((Drawing_Row)item).DWG_NAM.ToString();

                case Level.Assembly:
                    return ((AssemblyView_Row)item).ASS_NAM.ToString();

                case Level.Part:
                    return ((PartView_Row)item).PCE_NAM.ToString();

                default:
                    throw new ArgumentOutOfRangeException(abc.lch(109772));
            }
        }
        /// <summary>
        /// The import number takes priority over the level when both are set. A level with no
        /// matching case throws, and so does having neither a level nor an import.
        /// </summary>
        private static LockRequete GetLockRequest(IPartActionContext context, string name, int elementId)
        {
            // Every lock gets the same looked-up first argument and the action name as owner. Only
            // the factory query that lists the locked parts changes with the source.
            if (context.NoImport is object)
                return new LockRequete(abc.lch(109762), Part_Factory.GetLockRequestFromImportId(context.NoImport.Value), name);

            if (context.SelectedLevel is object)
            {
                Level level = context.SelectedLevel.Value;

                switch (level)
                {
                    case Level.Project:
                        return new LockRequete(abc.lch(109762), Part_Factory.GetLockRequestFromProjectId(elementId), name);

                    case Level.Drawing:
                        return new LockRequete(abc.lch(109762), Part_Factory.GetLockRequestFromDrawingId(elementId), name);

                    case Level.Assembly:
                        return new LockRequete(abc.lch(109762), Part_Factory.GetLockRequestFromAssemblyId(elementId), name);

                    case Level.Part:
                        return new LockRequete(abc.lch(109762), Part_Factory.GetLockRequestFromPartId(elementId), name);
                }

                throw new ArgumentOutOfRangeException(abc.lch(106963));
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Process calls this only above part level, so Part, like any other unknown level, throws.
        /// </summary>
        private static PartTool_Table GetPartTools(Level level, int elementId)
        {
            switch (level)
            {
                case Level.Project:
                    return PartTool_Factory.GetForProject(elementId);

                case Level.Drawing:
                    return PartTool_Factory.GetForDrawing(elementId);

                case Level.Assembly:
                    return PartTool_Factory.GetForAssembly(elementId);

                default:
                    throw new ArgumentOutOfRangeException(abc.lch(108491));
            }
        }
        /// <summary>
        /// Same level mapping as GetPartTools, returning the part rows that Process hands to the
        /// action one by one.
        /// </summary>
        private static Part_Table GetParts(Level level, int elementId)
        {
            switch (level)
            {
                case Level.Project:
                    return Part_Factory.GetByProjectId(elementId);

                case Level.Drawing:
                    return Part_Factory.GetByDwgId(elementId);

                case Level.Assembly:
                    return Part_Factory.GetByAssId(elementId);

                default:
                    throw new ArgumentOutOfRangeException(abc.lch(107976));
            }
        }
        private static KeyAss_Item_Table GetKeyAssItems(Level level, int elementId)
        {
            switch (level)
            {
                case Level.Project:
                    // The project query takes a set of ids, so the single project id is wrapped in
                    // a one-element set.
                    return KeyAss_Item_Factory.GetByComIds(new HashSet<int> { elementId });

                case Level.Drawing:
                    return KeyAss_Item_Factory.GetByDwgId(elementId);

                case Level.Assembly:
                    return KeyAss_Item_Factory.GetByAssId(elementId);

                default:
                    throw new ArgumentOutOfRangeException(abc.lch(107982));
            }
        }

        #endregion
    }
}
