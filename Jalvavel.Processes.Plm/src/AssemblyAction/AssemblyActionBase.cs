/*
 * Runs an action over the assemblies of the projects, drawings or assembly views selected in a
 * form. For each selected element it takes a lock and loads parts and part tools into one
 * SP_Database, adding revision and log tables when those settings are on. It then passes each
 * assembly row to the subclass's ActionAssemblyRow and records the outcome in id sets that the
 * result carries back. Assemblies shared with other elements can be reported through the
 * MultiAssemblyChecking event, whose answer can exclude them. Work is saved as it goes and
 * processed rows are disposed after each save. Cancellation surfaces as
 * OperationCanceledException, which OnRun swallows.
 */
using ValvoNia.Base;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using NormeLin.Plm.Part_Rev;
using NormeLin.Plm.PartLog;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.PartTool_Rev;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using NormeLin.Base;
using NormeLin.Base.Lock;
using Jalvavel.Pni;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.AssemblyAction
{
    public abstract partial class AssemblyActionBase : ApplicationProcess<object, AssemblyActionResult>
    {
        /// <summary>
        /// Round-trips the handler's SaveAnswer: it seeds each new MultiAssemblyCheckEventArgs and
        /// receives the handler's value back, so a saved choice carries over to the next element.
        /// </summary>
        protected bool saveCheckAnswer = false;
        /// <summary>
        /// Last Answer left by the MultiAssemblyChecking handler; it becomes the starting Answer of
        /// the next event's args.
        /// </summary>
        protected bool checkAnswer = false;

        /// <summary>
        /// Name and Text both come from GetDescription, and Name is also the owner name given to
        /// every lock request taken in startProcess.
        /// </summary>
        public override string Name
        {
            get { return GetDescription(); }
        }

        public override string Text
        {
            get { return GetDescription(); }
        }

        /// <summary>
        /// When a subclass returns true, startProcess queries the assemblies shared with other
        /// elements and raises MultiAssemblyChecking before acting on rows; with false, no such
        /// query runs.
        /// </summary>
        public virtual bool CheckMultiAssemly
        {
            get { return false; }
        }

        public virtual bool SaveCheckAnswer
        {
            get { return saveCheckAnswer; }
            set { saveCheckAnswer = value; }
        }

        public virtual bool CheckAnswer
        {
            get { return checkAnswer; }
            set { checkAnswer = value; }
        }

        /// <summary>
        /// Passed unchanged into AssemblyActionResult alongside the not-updated id set.
        /// </summary>
        public virtual bool DisplayNotUpdatedAssemblies
        {
            get { return false; }
        }

        /// <summary>
        /// Feeds Name and Text, and therefore the lock request name too.
        /// </summary>
        protected abstract string GetDescription();

        /// <summary>
        /// Filter run on each row before ActionAssemblyRow; false puts the row's ASS_ID in the
        /// not-updated set without calling the action.
        /// </summary>
        public virtual bool CheckAssembly(Assembly_Row assemblyRow)
        {
            return true;
        }

        /// <summary>
        /// Does the subclass's work on one row. The bool gates the first item: only when it is true
        /// does Processed record the id as successful and NotUpdated add it to the not-updated set.
        /// checkedElementName is the row's ASS_NAM at project and drawing level, but the selected
        /// element's name at view level.
        /// </summary>
        protected abstract (ActionAssemblyRowResult, bool) ActionAssemblyRow(Assembly_Row assemblyRow, Part_Table partTable, PartTool_Table parttoolTable, string checkedElementName, object param);
        /// <summary>
        /// Event data for MultiAssemblyChecking: the handler reads MultiAssemblies and sets Ignore
        /// to exclude them, while SaveAnswer and Answer round-trip to the action's SaveCheckAnswer
        /// and CheckAnswer.
        /// </summary>
        public class MultiAssemblyCheckEventArgs : EventArgs
        {
            private bool _ignoreAnswer;
            private bool _saveAnswer;
            private bool _answer;
            /// <summary>
            /// Keyed by trimmed ASS_NAM; each tuple holds the trimmed COM_NAM, the same ASS_NAM and
            /// the ToInt32(0) conversion of COM_ID for one row of the shared-assembly query.
            /// </summary>
            private Dictionary<string, List<Tuple<string, string, int>>> multiAssemblies;

            /// <summary>
            /// Becomes the return value of OnMultiAssemblyChecking; true makes startProcess skip
            /// every assembly named as a key in MultiAssemblies.
            /// </summary>
            public bool Ignore
            {
                get { return _ignoreAnswer; }
                set { _ignoreAnswer = value; }
            }

            public bool SaveAnswer
            {
                get { return _saveAnswer; }
                set { _saveAnswer = value; }
            }

            public bool Answer
            {
                get { return _answer; }
                set { _answer = value; }
            }

            public Dictionary<string, List<Tuple<string, string, int>>> MultiAssemblies
            {
                get { return multiAssemblies; }
            }

            /// <summary>
            /// Keeps the dictionary by reference, so a handler that edits it changes the keys
            /// startProcess reads afterwards.
            /// </summary>
            public MultiAssemblyCheckEventArgs(Dictionary<string, List<Tuple<string, string, int>>> multiAssemblies)
            {
                this.multiAssemblies = multiAssemblies;
            }
        }

        public delegate void MultiAssemblyCheckEventHandler(object sender, MultiAssemblyCheckEventArgs e);
        /// <summary>
        /// Raised synchronously from startProcess through OnMultiAssemblyChecking; with no
        /// subscriber nothing is excluded.
        /// </summary>
        public event MultiAssemblyCheckEventHandler MultiAssemblyChecking;
        /// <summary>
        /// Ids of rows whose action reported Processed; startProcess adds to both sets without
        /// clearing them first.
        /// </summary>
        private HashSet<int> actionOkAssemblies = new HashSet<int>();
        /// <summary>
        /// Receives the ASS_ID of every row that got past the shared-assembly filter, whatever its
        /// outcome.
        /// </summary>
        private HashSet<int> actionKoAssemblies = new HashSet<int>();
        /// <summary>
        /// Supplies the selection, the selected level, the view table and the modification flags
        /// that startProcess reads.
        /// </summary>
        private IAssemblyActionContext form;
        /// <summary>
        /// Given to startProcess by OnRun and then on to every ActionAssemblyRow call.
        /// </summary>
        private object _parameter;

        /// <summary>
        /// Keeps the form and parameter for OnRun, marks the process as cancellable and sets
        /// TradStatus to false.
        /// </summary>
        public AssemblyActionBase(IAssemblyActionContext assemblyActionForm, object parameter)
        {
            _parameter = parameter;
            form = assemblyActionForm;
            TradStatus = false;
            CanCancel = true;
        }

        /// <summary>
        /// Sets the thread culture from Variables.Culture, runs startProcess and reports 100
        /// percent. A cancellation throws out of startProcess and is caught here, so param.Result
        /// stays unset and the final progress report is skipped.
        /// </summary>
        protected override void OnRun(RunParam<object, AssemblyActionResult> param)
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
                param.Result = startProcess(_parameter);
                OnProgressChanged(100, "", null);
            }
            catch (OperationCanceledException) {}
        }

        /// <summary>
        /// Walks the selection in order. For each item it checks rights, locks the element and
        /// builds one SP_Database with parts, part tools and the optional revision and log tables.
        /// It then acts on every assembly of a project or drawing, or on the single selected
        /// assembly view, saving along the way, and returns the not-updated, successful and
        /// attempted id sets.
        /// </summary>
        private AssemblyActionResult startProcess(object parameter)
        {
            // Element name without the position suffix; at view level it is what ActionAssemblyRow
            // receives as checkedElementName.
            string lastElementName = null;

            string elementName = null;

            SP_Database db;
            Part_Table partTable;

            PartTool_Table partToolTable;
            
            // Rows acted on since the last save; disposeRows empties it after each save, so it
            // does not carry rows across saves.
            List<Assembly_Row> rowsProcessed = new List<Assembly_Row>();

            // Set only when the view table had no database and one was created here, so only that
            // database is detached after the loop; a table the caller had already attached stays
            // attached.
            bool AssemblyViewTableInBase = false;
            if (form.AssemblyViewTable != null)
            {
                if (form.AssemblyViewTable.CurrentDatabase == null)
                {
                    form.AssemblyViewTable.AddToDatabase(new SP_Database());
                    AssemblyViewTableInBase = true;
                }
            }

            // Ids of rows that CheckAssembly rejected or whose action returned NotUpdated.
            HashSet<int> notUpdatedAssemblys = new HashSet<int>();

            List<object> selectedItem = form.GetSelectedItem();

            if (selectedItem != null && selectedItem.Count > 0)
            {
                // Rows acted on since the last batch save; it is not reset per selected item, so
                // one batch can span several elements.
                int generalizeOperations = 0;

                // Last percentage sent, used to suppress repeated progress events with the same
                // value.
                int lastProgress = 0;

                OnProgressChanged(0, "", null);

                for (int selectedItemIndex = 0; selectedItemIndex < selectedItem.Count; selectedItemIndex++)
                {
                    bool isStandard = false;
                    // A project is standard when COM_STD converts to 1; that decides which
                    // function's modification right is checked next.
                    if (form.SelectedLevel == Level.Project)
                    {
                        Project_Row projectRow = selectedItem[selectedItemIndex] as Project_Row;
                        if (projectRow != null)
                        {
                            if (projectRow.COM_STD.ToInt32(0) == 1)
                            {
                                isStandard = true;
                            }
                        }
                    }

                    // Drawings and views pass this check unconditionally. A project passes only if
                    // the user can modify FunctionProjectComposer for a standard project, or
                    // FunctionAssembly otherwise. A project that fails is skipped silently and
                    // appears in no result set.
                    if (form.SelectedLevel != Level.Project
                        || isStandard && form.FunctionProjectComposer != null && form.FunctionProjectComposer.bModification
                        || !isStandard && form.FunctionAssembly != null && form.FunctionAssembly.bModification)
                    {
                        // Cancellation is checked before each element is locked, then again for
                        // each row and after each save.
                        if (Cancel) { throw new OperationCanceledException(); }

                        int elementId = getElementId(selectedItem[selectedItemIndex], form.SelectedLevel);

                        lastElementName = getElementName(selectedItem[selectedItemIndex], form.SelectedLevel);

                        // For the third of five items named ASM1 this gives "ASM1 (3/5)".
                        elementName = string.Format("{0} ({1}/{2})", lastElementName, selectedItemIndex + 1, selectedItem.Count);

                        // At view level, progress runs over the whole selection, so the running
                        // percentage is shown here; other levels send -1 and restart at 0 once
                        // their rows are loaded.
                        if (form.SelectedLevel == Level.View)
                        {
                            OnProgressChanged(lastProgress, elementName);
                        }
                        else
                        {
                            OnProgressChanged(-1, elementName);
                        }

                        // An id of -1 skips the element without locking or loading anything.
                        if (elementId != -1)
                        {
                            // The lock covers the parts reached from this element and is named
                            // after the action; if Add returns false, the element is skipped and
                            // appears in no result set.
                            LockRequete lockRequete = getLockRequest(form.SelectedLevel, this.Name, elementId);

                            if (lockRequete.Add())
                            {
                                try
                                {
                                    // Subclass hook that runs after the lock is taken and before
                                    // any table for the element is fetched.
                                    OnLoadData(form.SelectedLevel, elementId);

                                    // Every table of this element is added to this one database,
                                    // which is saved in batches below.
                                    db = new SP_Database();

                                    partTable = getPartTable(form.SelectedLevel, elementId);
                                    partToolTable = getPartToolTable(form.SelectedLevel, elementId);
                                    db.Add(partTable);
                                    db.Add(partToolTable);
                                    // With revision management on, empty revision tables are
                                    // attached to the part and part-tool tables. Each part tool
                                    // then copies ComNbRev from the first row of partTable, so all
                                    // tools get that one value.
                                    if (Param.GestionRevision)
                                    {
                                        Part_Rev_Table partRevTable = Part_Rev_Factory.GetPartRevEmpty();
                                        partTable.PartRevTable = partRevTable;
                                        db.Add(partRevTable);
                                        NormeLin.Plm.PartTool_Rev.PartTool_Rev_Table partToolRevTable =
                                            PartTool_Rev_Factory.GetPartToolRevEmpty();
                                        foreach (PartTool_Row partToolRow in partToolTable)
                                        {
                                            partToolRow.ComNbRev = partTable[0].ComNbRev;
                                        }

                                        partToolTable.ParttoolRevTable = partToolRevTable;
                                        db.Add(partToolRevTable);
                                    }

                                    // With part logging on, an empty log table is attached to the
                                    // parts, and a dependency from the log table to the part table
                                    // is registered on one matching column on each side.
                                    if (Param.GestionLogPiece)
                                    {
                                        PartLog_Table partLogTable =
                                            PartLog_Factory.GetEmpty();

                                        partTable.PartLogTable = partLogTable;
                                        db.Add(partLogTable);
                                        db.AddDependency(partLogTable,new string[]{abc.lch(104097)},partTable,new string[]{abc.lch(104097)},"(entre les pieces et ses logs)");
                                    }

                                    // Projects and drawings act on every assembly they contain;
                                    // the else branch handles the single selected assembly view.
                                    if (form.SelectedLevel != Level.View)
                                    {
                                        // Stays false unless some row returns Processed; an
                                        // unmodified project or drawing is then set to UnChecked.
                                        bool isModified = false;
                                        var assemblyTable = getAssemblyTable(form.SelectedLevel, elementId);
                                        
                                        // An element without assemblies adds nothing and skips the
                                        // save, but is still set to UnChecked below.
                                        if (assemblyTable.Count > 0)
                                        {
                                            db.Add(assemblyTable);

                                            List<string> multiAssembliesToCheck = new List<string>();

                                            if (CheckMultiAssemly)
                                            {
                                                DataTable multiAssembTable = getMultiAssemblyTable(form.SelectedLevel, elementId);

                                                // With Rows null, the lifted comparison null > 0 is
                                                // false, so the block is skipped just as for an
                                                // empty table.
                                                if (multiAssembTable != null && multiAssembTable.Rows?.Count > 0)
                                                {
                                                    Dictionary<string, List<Tuple<string, string, int>>> multiAssemblies = new Dictionary<string, List<Tuple<string, string, int>>>();

                                                    // Rows are grouped by trimmed ASS_NAM: rows (ASM1,
                                                    // P1), (ASM1, P2) and (ASM2, P1) give key ASM1 with
                                                    // two tuples and key ASM2 with one.
                                                    foreach (DataRow multiAssemblyRow in multiAssembTable.Rows)
                                                    {
                                                        if (!multiAssemblies.ContainsKey(multiAssemblyRow["ASS_NAM"].ToString().Trim()))
                                                        {
                                                            multiAssemblies.Add(multiAssemblyRow["ASS_NAM"].ToString().Trim(),new List<Tuple<string, string, int>>());
                                                        }
                                                        multiAssemblies[multiAssemblyRow["ASS_NAM"].ToString().Trim()].Add(new Tuple<string, string, int>(multiAssemblyRow["COM_NAM"].ToString().Trim(), multiAssemblyRow["ASS_NAM"].ToString().Trim(), multiAssemblyRow["COM_ID"].ToInt32(0)));
                                                    }

                                                    // If the handler sets Ignore, every grouped name
                                                    // goes into the skip list; otherwise the list stays
                                                    // empty and all rows are handled.
                                                    if (OnMultiAssemblyChecking(multiAssemblies))
                                                    {
                                                        multiAssembliesToCheck = new List<string>(multiAssemblies.Keys);
                                                    }
                                                }
                                            }
                                            
                                            // Progress restarts at 0 for each element and then
                                            // tracks the share of its assemblies handled.
                                            int assIndex = 0;
                                            lastProgress = 0;
                                            OnProgressChanged(0, "", null);

                                            foreach (Assembly_Row assemblyRow in assemblyTable)
                                            {
                                                if (Cancel)
                                                {
                                                    throw new OperationCanceledException();
                                                }

                                                // A row whose ASS_NAM is in the skip list is left
                                                // out of every result set and is not counted for
                                                // progress or batching.
                                                if (!multiAssembliesToCheck.Contains(assemblyRow.ASS_NAM.ToString()))
                                                {
                                                    if (CheckAssembly(assemblyRow))
                                                    {
                                                        // The row is queued for disposal before the action
                                                        // runs, so it is disposed after the next save
                                                        // whatever the action reports.
                                                        rowsProcessed.Add(assemblyRow);

                                                        var result = ActionAssemblyRow(assemblyRow, partTable,
                                                            partToolTable, assemblyRow.ASS_NAM.ToString(),
                                                            parameter);

                                                        if (result.Item2)
                                                        {
                                                            if (result.Item1 == ActionAssemblyRowResult.Processed)
                                                            {
                                                                isModified = true;
                                                                actionOkAssemblies.Add(assemblyRow.ASS_ID.ToInt32(0));
                                                            }

                                                            if (result.Item1 == ActionAssemblyRowResult.NotUpdated)
                                                            {
                                                                notUpdatedAssemblys.Add(
                                                                    assemblyRow.ASS_ID.ToInt32(0));
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        notUpdatedAssemblys.Add(assemblyRow.ASS_ID.ToInt32(0));
                                                    }

                                                    assIndex++;
                                                    generalizeOperations++;
                                                    // For the 3rd of 8 rows, 3/8*100 = 37.5 rounds to
                                                    // 38; Math.Round sends exact halves to the even
                                                    // neighbour, so 2.5 would give 2. A progress event
                                                    // goes out only when this value changes.
                                                    int progressPercent = (int) Math.Round((double) assIndex / (double) assemblyTable.Count * 100);
                                                    if (progressPercent != lastProgress)
                                                    {
                                                        lastProgress = progressPercent;
                                                        OnProgressChanged(lastProgress, elementName);
                                                    }

                                                    // Enregistrement de tous les x assemblys
                                                    if (generalizeOperations > 10)
                                                    {
                                                        // The counter exceeds 10 on the 11th row since the
                                                        // last save. The work is then saved and the handled
                                                        // rows disposed, so rows do not pile up on large
                                                        // elements, and counting restarts.
                                                        db.Save();
                                                        disposeRows(rowsProcessed);
                                                        if (Cancel) throw new OperationCanceledException();
                                                        generalizeOperations = 0;
                                                    }

                                                    actionKoAssemblies.Add(assemblyRow.ASS_ID.ToInt32(0));
                                                }
                                            }
                                            // Final save for the element, covering the rows
                                            // handled after the last batch save.
                                            db.Save();

                                            disposeRows(rowsProcessed);

                                            if (Cancel) throw new OperationCanceledException();
                                            OnProgressChanged(100, elementName);
                                        }

                                        // The casts match the selected level; view-level items
                                        // never reach this switch.
                                        if (!isModified)
                                        {
                                            switch (form.SelectedLevel)
                                            {
                                                case Level.Project:
                                                    ((Project_Row) selectedItem[selectedItemIndex])
                                                        .SetPartCheckState(PartCheckState.UnChecked);
                                                    break;
                                                case Level.Drawing:
                                                    ((Drawing_Row) selectedItem[selectedItemIndex])
                                                        .SetPartCheckState(PartCheckState.UnChecked);
                                                    break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // At view level elementId is the ASS_ID of the selected
                                        // view row, so GetById returns that assembly only.
                                        Assembly_Table assyTable = getAssemblyTable(form.SelectedLevel, elementId);
                                        if (assyTable.Count > 0)
                                        {
                                            AssemblyView_Row assemblyViewRow;
                                            db.Add(assyTable);
                                            var assemblyChecked = new List<string>();
                                            
                                            // Same shared-assembly grouping and event as at
                                            // project and drawing level, here for the single
                                            // selected assembly.
                                            if (CheckMultiAssemly)
                                            {
                                                DataTable multiAssembTable = getMultiAssemblyTable(form.SelectedLevel, elementId);

                                                if (multiAssembTable != null && multiAssembTable.Rows?.Count > 0)
                                                {
                                                    Dictionary<string, List<Tuple<string, string, int>>> multiAssemblies = new Dictionary<string, List<Tuple<string, string, int>>>();

                                                    foreach (DataRow multiAssemblyRow in multiAssembTable.Rows)
                                                    {
                                                        if (!multiAssemblies.ContainsKey(multiAssemblyRow["ASS_NAM"].ToString().Trim()))
                                                        {
                                                            multiAssemblies.Add(multiAssemblyRow["ASS_NAM"].ToString().Trim(), new List<Tuple<string, string, int>>());
                                                        }
                                                        multiAssemblies[multiAssemblyRow["ASS_NAM"].ToString().Trim()].Add(new Tuple<string, string, int>(multiAssemblyRow["COM_NAM"].ToString().Trim(), multiAssemblyRow["ASS_NAM"].ToString().Trim(), multiAssemblyRow["COM_ID"].ToInt32(0)));

                                                    }

                                                    if (OnMultiAssemblyChecking(multiAssemblies))
                                                    {
                                                        assemblyChecked = new List<string>(multiAssemblies.Keys);
                                                    }
                                                }
                                            }

                                            // The row acted on is the assembly behind the selected
                                            // view row, reached through GetAssemblyRow, not a row
                                            // of assyTable.
                                            assemblyViewRow = selectedItem[selectedItemIndex] as AssemblyView_Row;

                                            // If the item is not an AssemblyView_Row nothing is
                                            // acted on, but the progress report and save below
                                            // still run.
                                            if (assemblyViewRow != null)
                                            {
                                                // continue moves on to the next item with no save or
                                                // progress report, though the finally block still
                                                // releases the lock.
                                                if (assemblyChecked.Contains(assemblyViewRow.ASS_NAM.ToString()))
                                                {
                                                    continue;
                                                }

                                                if (CheckAssembly(assemblyViewRow.GetAssemblyRow()))
                                                {
                                                    rowsProcessed.Add(assemblyViewRow.GetAssemblyRow());
                                                    var result = ActionAssemblyRow(assemblyViewRow.GetAssemblyRow(), partTable,
                                                        partToolTable, lastElementName, parameter);

                                                    if (result.Item2)
                                                    {
                                                        if (result.Item1 == ActionAssemblyRowResult.Processed)
                                                        {
                                                            // At view level the batch counter grows only on
                                                            // Processed and saves happen per item; the 10-row
                                                            // batching applies only to the project and drawing
                                                            // loop.
                                                            generalizeOperations++;
                                                            assemblyViewRow.SetPartCheckState(
                                                                PartCheckState.UnChecked);
                                                            actionOkAssemblies.Add(
                                                                assemblyViewRow.ASS_ID.ToInt32(0));
                                                        }

                                                        if (result.Item1 == ActionAssemblyRowResult.NotUpdated)
                                                        {
                                                            notUpdatedAssemblys.Add(
                                                                assemblyViewRow.ASS_ID.ToInt32(0));
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    notUpdatedAssemblys.Add(assemblyViewRow.ASS_ID.ToInt32(0));
                                                }

                                                actionKoAssemblies.Add(assemblyViewRow.ASS_ID.ToInt32(0));
                                            }

                                            // Uses the zero-based item index: with 4 views the
                                            // first gives 0/4 = 0 and the last 3/4 = 75; OnRun
                                            // later reports 100.
                                            int progressPercent = (int) Math.Round((double) selectedItemIndex / (double)selectedItem.Count * 100);
                                            if (progressPercent != lastProgress)
                                            {
                                                lastProgress = progressPercent;
                                                OnProgressChanged(lastProgress, elementName);
                                            }

                                            db.Save();

                                            disposeRows(rowsProcessed);

                                            // After the save, NotifyCam3DPropertyChanged runs on
                                            // the view's assembly row through OnInvokeMethod.
                                            AssemblyView_Row tempRow = assemblyViewRow;
                                            OnInvokeMethod(() => tempRow.GetAssemblyRow().NotifyCam3DPropertyChanged());
                                        }
                                    }
                                }
                                finally
                                {
                                    // The lock is removed whether the element completed, was
                                    // skipped by continue, or threw, cancellation included.
                                    if (lockRequete != null)
                                    {
                                        lockRequete.Delete();
                                        lockRequete = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Detaches the view table only when startProcess attached it; a cancellation skips
            // this, because the exception leaves the method first.
            if (AssemblyViewTableInBase)
            {
                form.AssemblyViewTable.RemoveFromAllDataBase();
            }

            // DisplayNotUpdatedAssemblies and the three id sets are handed to
            // AssemblyActionResult.
            return new AssemblyActionResult(DisplayNotUpdatedAssemblies, notUpdatedAssemblys, actionOkAssemblies, actionKoAssemblies);
        }

        protected virtual void OnProcessStarting(object param)
        {
        }

        protected virtual void OnLoadData(Level level, int elementId)
        {
        }

        /// <summary>
        /// Returns false with no subscriber, so shared assemblies are then acted on like any
        /// others. With a subscriber, the stored SaveCheckAnswer and CheckAnswer seed the args and
        /// the handler's values are stored back, ready for the next element.
        /// </summary>
        protected virtual bool OnMultiAssemblyChecking(
            Dictionary<string, List<Tuple<string, string, int>>> multiAssemblies)
        {
            if (this.MultiAssemblyChecking != null)
            {
                MultiAssemblyCheckEventArgs args = new MultiAssemblyCheckEventArgs(multiAssemblies);
                args.SaveAnswer = this.SaveCheckAnswer;
                args.Answer = this.CheckAnswer;
                this.MultiAssemblyChecking(this, args);
                this.SaveCheckAnswer = args.SaveAnswer;
                this.CheckAnswer = args.Answer;
                return args.Ignore;
            }

            return false;
        }

        /// <summary>
        /// Releases each row's manager and empties the list. It then forces a collection, waits for
        /// pending finalizers and collects again, so objects freed by those finalizers are
        /// reclaimed in the same call.
        /// </summary>
        private static void disposeRows(List<Assembly_Row> rows)
        {
            foreach (Assembly_Row assemblyRow in rows)
            {
                assemblyRow.DisposeManager();
            }

            rows.Clear();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Maps a selected item to the id of its level; an item of the wrong type for the level
        /// throws InvalidCastException, and an unknown level throws ArgumentOutOfRangeException.
        /// </summary>
        private static int getElementId(object item, Level level)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            switch (level)
            {
                case Level.Project:
                    return ((Project_Row) item).COM_ID.ToInt32(0);
                case Level.Drawing:
                    return ((Drawing_Row) item).DWG_ID.ToInt32(0);
                case Level.View:
                    return ((AssemblyView_Row) item).ASS_ID.ToInt32(0);
                default:
                    throw new ArgumentOutOfRangeException(nameof(level));
            }
        }

        /// <summary>
        /// Same mapping as getElementId, giving the name shown in progress text.
        /// </summary>
        private static string getElementName(object item, Level level)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            switch (level)
            {
                case Level.Project:
                    return ((Project_Row) item).COM_NAM.ToString();
                case Level.Drawing:
                    return ((Drawing_Row) item).DWG_NAM.ToString();
                case Level.View:
                    return ((AssemblyView_Row) item).ASS_NAM.ToString();
                default:
                    throw new ArgumentOutOfRangeException(nameof(level));
            }
        }

        /// <summary>
        /// The first argument is the same lch key at every level; only the set of parts to lock
        /// changes with the level, and name is the action's Name.
        /// </summary>
        private static LockRequete getLockRequest(Level level, string name, int elementId)
        {
            switch (level)
            {
                case Level.Project:
                    return new LockRequete(abc.lch(109762), Part_Factory.GetLockRequestFromProjectId(elementId), name);
                case Level.Drawing:
                    return new LockRequete(abc.lch(109762), Part_Factory.GetLockRequestFromDrawingId(elementId), name);
                case Level.View:
                    return new LockRequete(abc.lch(109762), Part_Factory.GetLockRequestFromAssemblyId(elementId), name);
                default:
                    throw new ArgumentOutOfRangeException(nameof(level));
            }
        }

        /// <summary>
        /// Projects and drawings return all their assemblies; a view returns the one assembly with
        /// that id.
        /// </summary>
        private static Assembly_Table getAssemblyTable(Level level, int elementId)
        {
            switch (level)
            {
                case Level.Project: return Assembly_Factory.GetByProjectId(elementId);
                case Level.Drawing: return Assembly_Factory.GetByDrawingId(elementId);
                case Level.View: return Assembly_Factory.GetById(elementId);
                default: throw new ArgumentOutOfRangeException(nameof(level));
            }
        }

        /// <summary>
        /// startProcess reads the ASS_NAM, COM_NAM and COM_ID columns of the returned rows.
        /// </summary>
        private static DataTable getMultiAssemblyTable(Level level, int elementId)
        {
            switch (level)
            {
                case Level.Project: return Assembly_Factory.GetMultiAssembliesByProjectId(elementId);
                case Level.Drawing: return Assembly_Factory.GetMultiAssembliesByDrawingId(elementId);
                case Level.View: return Assembly_Factory.GetMultiAssembliesByAssemblyId(elementId);
                default: throw new ArgumentOutOfRangeException(nameof(level));
            }
        }

        /// <summary>
        /// Project level passes three flags and the other levels four, as Part_Factory's methods
        /// define them.
        /// </summary>
        private static Part_Table getPartTable(Level level, int elementId)
        {
            switch (level)
            {
                case Level.Project: return Part_Factory.GetByProjectId(elementId, false, true, true);
                case Level.Drawing: return Part_Factory.GetByDwgId(elementId, false, true, true, true);
                case Level.View: return Part_Factory.GetByAssId(elementId, false, true, true, true);
                default: throw new ArgumentOutOfRangeException(nameof(level));
            }
        }

        /// <summary>
        /// Uses the same level and id as getPartTable, so part tools match the scope of the loaded
        /// parts.
        /// </summary>
        private static PartTool_Table getPartToolTable(Level level, int elementId)
        {
            switch (level)
            {
                case Level.Project: return PartTool_Factory.GetForProject(elementId);
                case Level.Drawing: return PartTool_Factory.GetForDrawing(elementId);
                case Level.View: return PartTool_Factory.GetForAssembly(elementId);
                default: throw new ArgumentOutOfRangeException(nameof(level));
            }
        }
    }
}
