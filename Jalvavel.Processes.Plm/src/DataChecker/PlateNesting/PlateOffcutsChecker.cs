/*
 * Audits the plate offcut records of one nesting, or of the whole current company, against the
 * nesting stock and nesting bar data, and in repair mode writes the corrections back. OnRun runs
 * the checks in a fixed order: stock type correction first, then LoadTables, then stock
 * quantities, offcut quantities, production offcuts and stock status errors. The loaded tables are
 * shared fields, so each check reads the state left by the steps before it. Each check counts
 * problems and logs them, queues changes only in repair mode, and saves them in one SP_Database
 * batch after its scan has finished. A cancel during a scan returns before that save.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Plate_Offcut;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.DataChecker.PlateNesting
{
    /// <summary>
    /// OnRun reads this attribute back through ApplicationProcessTools.GetDescription to build its
    /// start message from the category and display name.
    /// </summary>
    [ApplicationProcessDescription("Mise en tole", "CHUTE DE TOLE", true, true)]
    public class PlateOffcutsChecker : DataCheckerProcess
    {
        /// <summary>
        /// A value above zero limits every query to that one nesting; zero or less makes LoadTables
        /// read company-wide data and also enables the production and stock status checks.
        /// </summary>
        private int nestingId;

        /// <summary>
        /// Nesting stock rows, matched to offcuts by PLO_ID; CheckNestingStock edits this table and
        /// later checks read the same instance.
        /// </summary>
        private Neststk_Table nestDorrevikTable;

        private PlateOffcut_Table plateOffcutTable;

        /// <summary>
        /// Only loaded for company-wide runs, so CheckProductionOffcuts returns at once when a
        /// nesting id is set.
        /// </summary>
        private PlateOffcut_Table plateOffcutTableProduction;

        /// <summary>
        /// Only loaded for company-wide runs, so CheckStockStatusErrors returns at once when a
        /// nesting id is set.
        /// </summary>
        private PlateOffcut_Table plateOffcutTableStock;

        /// <summary>
        /// Bars matched to offcuts by BAR_ID to recover a missing offcut quantity.
        /// </summary>
        private NestBar_Table nestBarTable;

        public int NestingId
        {
            get
            {
                return nestingId;
            }
            private set
            {
                nestingId = value;
            }
        }

        public Neststk_Table NestDorrevikTable
        {
            get
            {
                return nestDorrevikTable;
            }
            private set
            {
                nestDorrevikTable = value;
            }
        }

        public override string Name
        {
            get
            {
                return abc.lch(81954);
            }
        }

        public override string Text
        {
            get
            {
                return abc.lch(83881);
            }
        }

        public PlateOffcut_Table PlateOffcutTable
        {
            get
            {
                return plateOffcutTable;
            }
            private set
            {
                plateOffcutTable = value;
            }
        }

        public PlateOffcut_Table PlateOffcutTableProduction
        {
            get
            {
                return plateOffcutTableProduction;
            }
            private set
            {
                plateOffcutTableProduction = value;
            }
        }

        public PlateOffcut_Table PlateOffcutTableStock
        {
            get
            {
                return plateOffcutTableStock;
            }
            private set
            {
                plateOffcutTableStock = value;
            }
        }

        private NestBar_Table NestBarTable
        {
            get
            {
                return nestBarTable;
            }
            set
            {
                nestBarTable = value;
            }
        }

        /// <summary>
        /// Leaves NestingId at zero, so a run made through this constructor checks the whole
        /// current company.
        /// </summary>
        public PlateOffcutsChecker()
        {
            base.TradStatus = false;
        }

        /// <summary>
        /// A non-null stock table passed here is kept by LoadTables instead of being queried again;
        /// pass null to have it fetched for the nesting.
        /// </summary>
        public PlateOffcutsChecker(int nestingId, Neststk_Table nestDorrevikTable)
            : this()
        {
            NestingId = nestingId;
            NestDorrevikTable = nestDorrevikTable;
        }

        /// <summary>
        /// Builds the progress message from the base processed and total counters, which each check
        /// loop updates before it reports.
        /// </summary>
        private string GetProgressText()
        {
            return string.Format(abc.lch(83888), base.NbProcessed, base.NbTotal);
        }

        /// <summary>
        /// Fills only the tables that are still null, so the values given to the constructor
        /// survive; the nesting id picks between per-nesting and company-wide queries.
        /// </summary>
        private void LoadTables()
        {
            base.NbProcessed = 0;
            if (NestDorrevikTable == null)
            {
                if (NestingId > 0)
                {
                    NestDorrevikTable = Neststk_Factory.GetByNesId(NestingId, false);
                }
                else
                {
                    NestDorrevikTable = Neststk_Factory.GetAllPlateOffcuts(CurrentCompany.ID, false, -1);
                }
            }
            if (PlateOffcutTable == null)
            {
                if (NestingId > 0)
                {
                    PlateOffcutTable = PlateOffcut_Factory.GetAllByNesId(NestingId, null);
                }
                else
                {
                    PlateOffcutTable = PlateOffcut_Factory.GetAllWithOtherFields(CurrentCompany.ID, -1, true, false, null);
                }
            }
            // The production and stock status tables exist only for company-wide runs; with a
            // nesting id they stay null and their checks do nothing.
            if (NestingId <= 0 && PlateOffcutTableProduction == null)
            {
                PlateOffcutTableProduction = PlateOffcut_Factory.GetAllWithProduction(CurrentCompany.ID, null);
            }
            if (NestingId <= 0 && PlateOffcutTableStock == null)
            {
                PlateOffcutTableStock = PlateOffcut_Factory.GetStockStatusError(CurrentCompany.ID, null);
            }
            // A nesting id loads that nesting's bars; otherwise all bars of the plate nesting type
            // are loaded.
            if (NestingId > 0)
            {
                NestBarTable = NestBar_Factory.GetByNesId(NestingId, false, true);
                return;
            }
            NestBarTable = NestBar_Factory.GetByNesTyp(NestingType.Plate);
        }

        /// <summary>
        /// Queries stock rows of plate offcuts whose type is flagged as incorrect and, in repair
        /// mode, overwrites each row's NST_TYP with a value read from its underlying DataRow.
        /// </summary>
        private void CheckIncorrectStockStatus()
        {
            OnLog(LogEventType.Information, string.Format(abc.lch(83790), Traduction.TradWord(abc.lch(83806)), Traduction.TradWord(abc.lch(83819))));
            Neststk_Table neststk_Table = Neststk_Factory.GetAllPlateOffcutsIncorrectStatus(CurrentCompany.ID);
            // A null result counts as zero rows, so the final report still runs.
            base.NbTotal = (neststk_Table != null) ? neststk_Table.Count : 0;
            if (neststk_Table != null && neststk_Table.Count > 0)
            {
                // Check mode changes nothing, so NbProcessed is set straight to NbTotal and the
                // report shows the number of rows found.
                if (base.Mode == DataCheckerMode.Repair)
                {
                    using (SP_Database sP_Database = new SP_Database())
                    {
                        sP_Database.Add(neststk_Table);
                        base.NbProcessed = 0;
                        while (base.NbProcessed < base.NbTotal)
                        {
                            Neststk_Row neststk_Row = neststk_Table[base.NbProcessed];
                            // The new type comes from a column of the row's DataRow that is not
                            // exposed as a typed property.
                            neststk_Row.NST_TYP = neststk_Row.DataRow[abc.lch(83809)];
                            int nbProcessed = base.NbProcessed;
                            base.NbProcessed = nbProcessed + 1;
                            base.OnProgressChanged(-1, GetProgressText(), null);
                            if (base.Cancel)
                            {
                                // Returning here leaves the using block before Save, so none of
                                // the type changes made so far are written.
                                OnLog(LogEventType.Error, Text + abc.lch(83737));
                                OnCancelled("");
                                return;
                            }
                        }
                        // Every corrected row is written in this single save, after the whole loop
                        // has finished.
                        sP_Database.Save();
                    }
                }
                else
                {
                    base.NbProcessed = base.NbTotal;
                }
            }
            OnWorking(abc.lch(83674) + base.NbProcessed + abc.lch(83700) + Traduction.TradWord(abc.lch(83612)));
        }

        /// <summary>
        /// Scans the nesting stock rows of offcut types: a row with no used quantity is logged as
        /// unused, and a row whose quantity is above its used quantity is logged as surplus; repair
        /// removes unused rows and lowers surplus rows to the used quantity.
        /// </summary>
        private void CheckNestingStock()
        {
            OnLog(LogEventType.Information, string.Format(abc.lch(83463), Traduction.TradWord(abc.lch(83280)), Traduction.TradWord(abc.lch(88529))));
            int num2 = 0;
            if (NestDorrevikTable == null)
            {
                // LoadTables should have filled this table; a null here reaches the catch in OnRun
                // and aborts the run.
                throw new ArgumentNullException(abc.lch(90037));
            }
            List<Neststk_Row> unusedRows = null;
            List<Neststk_Row> surplusRows = null;
            // Rows with a null or DBNull GUID, or a stock type outside this list, are skipped but
            // still counted in the progress.
            StockType[] offcutTypes = Neststk_Factory.GetOffcutTypes();
            base.NbTotal = NestDorrevikTable.Count;
            base.NbProcessed = 0;
            while (base.NbProcessed < base.NbTotal)
            {
                Neststk_Row neststk_Row = NestDorrevikTable[base.NbProcessed];
                if (neststk_Row != null
                    && !neststk_Row.NST_GUID.IsNullOrDbNull()
                    && offcutTypes.Contains(neststk_Row.NST_TYP.ToEnumType<StockType>()))
                {
                    string text = string.Format(abc.lch(97244), neststk_Row.NST_GUID.ToString());
                    // A row whose used quantity converts to zero is taken as an unused stock
                    // entry.
                    if (neststk_Row.NST_USED_QTY.ToInt32() == 0)
                    {
                        OnLog(LogEventType.Warning, text.PadRight(15) + abc.lch(97232) + Traduction.TradWord(abc.lch(97237)));
                        if (base.Mode == DataCheckerMode.Repair)
                        {
                            if (unusedRows == null)
                            {
                                unusedRows = new List<Neststk_Row>();
                            }
                            unusedRows.Add(neststk_Row);
                        }
                        num2++;
                    }
                    else
                    {
                        // Surplus is quantity minus used quantity; for NST_QTY 5 and NST_USED_QTY
                        // 3 it is 2, and that number is put into the warning text. A zero or
                        // negative result is not reported.
                        int num9 = neststk_Row.NST_QTY.ToInt32() - neststk_Row.NST_USED_QTY.ToInt32();
                        if (num9 > 0)
                        {
                            OnLog(LogEventType.Warning, string.Format(text.PadRight(15) + abc.lch(97249) + Traduction.TradWord(abc.lch(97237)), num9));
                            if (base.Mode == DataCheckerMode.Repair)
                            {
                                if (surplusRows == null)
                                {
                                    surplusRows = new List<Neststk_Row>();
                                }
                                surplusRows.Add(neststk_Row);
                            }
                            num2++;
                        }
                    }
                }
                int nbProcessed = base.NbProcessed;
                base.NbProcessed = nbProcessed + 1;
                base.OnProgressChanged(-1, GetProgressText());
                if (base.Cancel)
                {
                    OnLog(LogEventType.Error, Text + abc.lch(97274));
                    OnCancelled("");
                    return;
                }
            }
            OnWorking(abc.lch(97165) + num2 + abc.lch(97158) + Traduction.TradWord(abc.lch(97210)));
            // Rows are only collected in repair mode, so check mode always leaves here and writes
            // nothing.
            if ((unusedRows == null || unusedRows.Count <= 0) && (surplusRows == null || surplusRows.Count <= 0))
            {
                return;
            }
            using (SP_Database sP_Database = new SP_Database())
            {
                // Both kinds of change go into one save of the whole stock table.
                sP_Database.Add(NestDorrevikTable);
                if (unusedRows != null)
                {
                    foreach (Neststk_Row row in unusedRows)
                    {
                        string text = string.Format(abc.lch(97244), row.NST_GUID.ToString());
                        OnWorking(string.Format(abc.lch(97093), text.PadRight(15), Traduction.TradWord(abc.lch(97108)), abc.lch(97135)));
                        // Rows are removed after the scan and not inside the index loop, so no
                        // index shifts while NbProcessed walks the table.
                        NestDorrevikTable.Remove(row);
                    }
                }
                if (surplusRows != null)
                {
                    foreach (Neststk_Row row in surplusRows)
                    {
                        string text = string.Format(abc.lch(97244), row.NST_GUID.ToString());
                        OnWorking(string.Format(abc.lch(97093), text.PadRight(15), Traduction.TradWord(abc.lch(97147)), abc.lch(97135)));
                        // With the example above, NST_QTY goes from 5 to 3 so that quantity and
                        // used quantity match.
                        row.NST_QTY = row.NST_USED_QTY.ToInt32();
                    }
                }
                sP_Database.Save();
            }
        }

        /// <summary>
        /// Checks each offcut's quantity and used quantity against the stock and bar tables; one
        /// row can trigger several rules, so the count is of problems found, not of rows.
        /// </summary>
        private void CheckPlateOffcutQuantities()
        {
            OnLog(LogEventType.Information, string.Format(abc.lch(96813), Traduction.TradWord(abc.lch(96807)), Traduction.TradWord(abc.lch(96820))));
            int num2 = 0;
            if (PlateOffcutTable == null)
            {
                throw new ArgumentNullException(abc.lch(96715));
            }
            base.NbTotal = PlateOffcutTable.Count;
            List<OffcutUpdate> list = new List<OffcutUpdate>();
            base.NbProcessed = 0;
            while (base.NbProcessed < base.NbTotal)
            {
                PlateOffcut_Row plateOffcutRow = PlateOffcutTable[base.NbProcessed];
                bool stockFound = false;
                // Changes are queued as OffcutUpdate records and applied after the scan, so fields
                // edited by one rule do not change what later rules see for the same or other
                // rows.
                if (plateOffcutRow != null)
                {
                    int usedQty = plateOffcutRow.PLO_USED_QTY.ToInt32();
                    bool handled = false;
                    // A negative used quantity is reset to zero, and the stock comparison below is
                    // skipped.
                    if (usedQty < 0)
                    {
                        if (base.Mode == DataCheckerMode.Repair)
                        {
                            list.Add(new OffcutUpdate(plateOffcutRow, OffcutUpdate.PlateOffcutAction.SetUsedQuantityToValue, 0));
                        }
                        num2++;
                        handled = true;
                    }
                    else if (usedQty > 0 && plateOffcutRow.NES_BON.ToString() == string.Empty)
                    {
                        // Applies only when the used quantity is positive and the NES_BON text is
                        // empty: reusable code 1 always resets the used quantity to zero, and code
                        // 2 resets it only when no stock row has the same PLO_ID. Any other code
                        // is left unchanged but still skips the stock comparison.
                        int reusable = plateOffcutRow.PLO_REUSABLE.ToInt32();
                        if (reusable == 1 || (reusable == 2 && NestDorrevikTable.FirstOrDefault(dorrevik => dorrevik.PLO_ID.ToInt32() == plateOffcutRow.PLO_ID.ToInt32()) == null))
                        {
                            if (base.Mode == DataCheckerMode.Repair)
                            {
                                list.Add(new OffcutUpdate(plateOffcutRow, OffcutUpdate.PlateOffcutAction.SetUsedQuantityToValue, 0));
                            }
                            num2++;
                        }
                        handled = true;
                    }
                    // A used quantity of zero, or one above the quantity (used 4 with qty 2),
                    // makes the stock row with the same PLO_ID the source of both values.
                    if (!handled && (usedQty == 0 || usedQty > plateOffcutRow.PLO_QTY.ToInt32()))
                    {
                        // NestDorrevikTable was already checked for null in CheckNestingStock;
                        // only the first row with the matching PLO_ID is used.
                        Neststk_Row neststk_Row = NestDorrevikTable.FirstOrDefault(dorrevik => dorrevik.PLO_ID.ToInt32() == plateOffcutRow.PLO_ID.ToInt32());
                        if (neststk_Row != null)
                        {
                            stockFound = true;
                            if (base.Mode == DataCheckerMode.Repair)
                            {
                                // Both the used quantity and the quantity are copied, so this one
                                // problem adds two queued updates.
                                list.Add(new OffcutUpdate(plateOffcutRow, OffcutUpdate.PlateOffcutAction.SetUsedQuantityToValue, neststk_Row.NST_USED_QTY));
                                list.Add(new OffcutUpdate(plateOffcutRow, OffcutUpdate.PlateOffcutAction.SetQuantityToValue, neststk_Row.NST_QTY));
                            }
                            num2++;
                        }
                    }
                    // When the stock lookup did not succeed and the quantity is zero, the quantity
                    // is rebuilt: from the bar with the same BAR_ID if there is one, or set to 1
                    // when the offcut has no BAR_ID at all.
                    if (!stockFound && plateOffcutRow.PLO_QTY.ToInt32() == 0)
                    {
                        NestBar_Row nestBar_Row = NestBarTable.FirstOrDefault(bar => bar.BAR_ID.ToInt32() == plateOffcutRow.BAR_ID.ToInt32());
                        if (nestBar_Row != null)
                        {
                            if (base.Mode == DataCheckerMode.Repair)
                            {
                                list.Add(new OffcutUpdate(plateOffcutRow, OffcutUpdate.PlateOffcutAction.SetQuantityToValue, nestBar_Row.BAR_QTY));
                            }
                            num2++;
                        }
                        else if (plateOffcutRow.BAR_ID == DBNull.Value)
                        {
                            // An offcut whose BAR_ID has a value but matches no loaded bar is
                            // neither counted nor changed.
                            if (base.Mode == DataCheckerMode.Repair)
                            {
                                // For example, a row with used -2, qty 0 and no BAR_ID queues used
                                // 0 and then qty 1 and is counted twice.
                                list.Add(new OffcutUpdate(plateOffcutRow, OffcutUpdate.PlateOffcutAction.SetQuantityToValue, 1));
                            }
                            num2++;
                        }
                    }
                }
                int nbProcessed = base.NbProcessed;
                base.NbProcessed = nbProcessed + 1;
                base.OnProgressChanged(-1, GetProgressText());
                if (base.Cancel)
                {
                    base.OnLog(LogEventType.Error, Text + abc.lch(96732));
                    base.OnCancelled("");
                    return;
                }
            }
            base.OnWorking(abc.lch(96751) + num2 + abc.lch(96741) + Traduction.TradWord(abc.lch(96743)));
            // The list stays empty in check mode, so nothing is saved.
            if (list.Count > 0)
            {
                using (SP_Database save = new SP_Database())
                {
                    save.Add(PlateOffcutTable);
                    // Updates are applied in the order they were queued; each one writes a single
                    // column, so the two updates queued for one row do not overwrite each other.
                    foreach (OffcutUpdate update in list)
                    {
                        OffcutUpdate.PlateOffcutAction plateOffcutAction = update.OffcutAction;
                        if (plateOffcutAction == OffcutUpdate.PlateOffcutAction.SetQuantityToValue)
                        {
                            update.PlateOffcut.PLO_QTY = update.Value;
                        }
                        else if (plateOffcutAction == OffcutUpdate.PlateOffcutAction.SetUsedQuantityToValue)
                        {
                            update.PlateOffcut.PLO_USED_QTY = update.Value;
                        }
                    }
                    save.Save();
                }
            }
        }

        /// <summary>
        /// Every row returned by the production query is counted as a problem, and repair sets its
        /// PLO_REUSABLE to 3.
        /// </summary>
        private void CheckProductionOffcuts()
        {
            // Null for runs limited to one nesting, as LoadTables only loads this table
            // company-wide.
            if (PlateOffcutTableProduction == null)
            {
                return;
            }
            OnLog(LogEventType.Information, string.Format(abc.lch(98063), Traduction.TradWord(abc.lch(98104)), Traduction.TradWord(abc.lch(98101))));
            int num2 = 0;
            base.NbTotal = PlateOffcutTableProduction.Count;
            List<OffcutUpdate> list = new List<OffcutUpdate>();
            base.NbProcessed = 0;
            while (base.NbProcessed < base.NbTotal)
            {
                PlateOffcut_Row plateOffcut_Row = PlateOffcutTableProduction[base.NbProcessed];
                if (plateOffcut_Row != null)
                {
                    if (base.Mode == DataCheckerMode.Repair)
                    {
                        list.Add(new OffcutUpdate(plateOffcut_Row, OffcutUpdate.PlateOffcutAction.SetPloReusableToValue, 3));
                    }
                    num2++;
                }
                int nbProcessed = base.NbProcessed;
                base.NbProcessed = nbProcessed + 1;
                base.OnProgressChanged(-1, GetProgressText());
                if (base.Cancel)
                {
                    OnLog(LogEventType.Error, Text + abc.lch(97989));
                    OnCancelled("");
                    return;
                }
            }
            base.OnWorking(abc.lch(98024) + num2 + abc.lch(98030) + Traduction.TradWord(abc.lch(97932)));
            if (list.Count > 0)
            {
                using (SP_Database save = new SP_Database())
                {
                    save.Add(PlateOffcutTableProduction);
                    foreach (OffcutUpdate current in list)
                    {
                        // Only the reusable action is queued in this check, and this test applies
                        // nothing else.
                        if (current.OffcutAction == OffcutUpdate.PlateOffcutAction.SetPloReusableToValue)
                        {
                            current.PlateOffcut.PLO_REUSABLE = current.Value;
                        }
                    }
                    save.Save();
                }
            }
        }

        /// <summary>
        /// Works like CheckProductionOffcuts on the stock status error query, but repair sets
        /// PLO_REUSABLE to 2.
        /// </summary>
        private void CheckStockStatusErrors()
        {
            if (PlateOffcutTableStock == null)
            {
                return;
            }
            OnLog(LogEventType.Information, string.Format(abc.lch(97547), Traduction.TradWord(abc.lch(97541)), Traduction.TradWord(abc.lch(97554))));
            int num2 = 0;
            base.NbTotal = PlateOffcutTableStock.Count;
            List<OffcutUpdate> list = new List<OffcutUpdate>();
            base.NbProcessed = 0;
            while (base.NbProcessed < base.NbTotal)
            {
                PlateOffcut_Row plateOffcut_Row = PlateOffcutTableStock[base.NbProcessed];
                if (plateOffcut_Row != null)
                {
                    if (base.Mode == DataCheckerMode.Repair)
                    {
                        // This check does not look at the row's current value: every row of the
                        // query is counted and queued.
                        list.Add(new OffcutUpdate(plateOffcut_Row, OffcutUpdate.PlateOffcutAction.SetPloReusableToValue, 2));
                    }
                    num2++;
                }
                int nbProcessed = base.NbProcessed;
                base.NbProcessed = nbProcessed + 1;
                base.OnProgressChanged(-1, GetProgressText());
                if (base.Cancel)
                {
                    OnLog(LogEventType.Error, Text + abc.lch(97570));
                    OnCancelled("");
                    return;
                }
            }
            base.OnWorking(abc.lch(97589) + num2 + abc.lch(97483) + Traduction.TradWord(abc.lch(97485)));
            if (list.Count > 0)
            {
                using (SP_Database save = new SP_Database())
                {
                    save.Add(PlateOffcutTableStock);
                    foreach (OffcutUpdate current in list)
                    {
                        if (current.OffcutAction == OffcutUpdate.PlateOffcutAction.SetPloReusableToValue)
                        {
                            current.PlateOffcut.PLO_REUSABLE = current.Value;
                        }
                    }
                    save.Save();
                }
            }
        }

        /// <summary>
        /// A step that throws, such as the null-table checks, goes to the catch, which logs the
        /// exception and aborts the run without calling OnCompleted.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute description = ApplicationProcessTools.GetDescription(GetType());
            base.OnStarted(string.Format(abc.lch(97446), Traduction.TradWord(description.Category), Traduction.TradWord(description.DisplayName)));
            try
            {
                OnInitializing(Traduction.TradWord(abc.lch(97352)));
                // This runs before the tables are loaded so the nesting stock read afterwards
                // already carries the corrected types.
                // A step that reports a cancel clears IsBusy, and the run stops there.
                CheckIncorrectStockStatus();
                if (!IsBusy) return;
                LoadTables();
                // No IsBusy test is needed before this call, since LoadTables never cancels.
                CheckNestingStock();
                if (!IsBusy) return;
                CheckPlateOffcutQuantities();
                if (!IsBusy) return;
                CheckProductionOffcuts();
                if (!IsBusy) return;
                CheckStockStatusErrors();
                if (!IsBusy) return;
                OnCompleted(Traduction.TradWord(abc.lch(97375)));
            }
            catch (Exception ex)
            {
                // The process name is added to the log text so the failing checker can be
                // identified.
                OnLog(ex, abc.lch(97389) + Name + abc.lch(97395));
                OnAborted(ex);
            }
        }

        /// <summary>
        /// Holds one deferred column change for an offcut row, so a scan can finish or be cancelled
        /// before any row is edited.
        /// </summary>
        private class OffcutUpdate
        {
            private readonly PlateOffcut_Row plateOffcut;

            private readonly PlateOffcutAction offcutAction;

            private readonly object value;

            public PlateOffcut_Row PlateOffcut
            {
                get
                {
                    return plateOffcut;
                }
            }

            public PlateOffcutAction OffcutAction
            {
                get
                {
                    return offcutAction;
                }
            }

            public object Value
            {
                get
                {
                    return value;
                }
            }

            public OffcutUpdate(PlateOffcut_Row plateOffcut, PlateOffcutAction action, object value)
            {
                this.plateOffcut = plateOffcut;
                offcutAction = action;
                this.value = value;
            }

            /// <summary>
            /// Each action names the PlateOffcut_Row column that receives Value: PLO_QTY,
            /// PLO_USED_QTY or PLO_REUSABLE.
            /// </summary>
            public enum PlateOffcutAction
            {
                SetQuantityToValue = 0,
                SetUsedQuantityToValue = 1,
                SetPloReusableToValue = 2
            }
        }
    }
}
