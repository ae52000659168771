/*
 * Loads and saves production progress rows: Prod_Progress_Table describes the columns and the key,
 * and Prod_Progress_Factory builds the SQL that fills the table. GetForLevel assembles a query for
 * each ProgressBarLevel from a FROM part, an optional company filter, an optional id-list join and
 * a WHERE part. It then runs the query and stores the resulting data adapter in a static field.
 * Save writes through that stored adapter, so a table is saved with whichever adapter the latest
 * load left behind. GetProductionMonitorCommandForAnalysis builds a similar query for two levels
 * but returns the command without running it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using NormeLin.Base;
using NormeLin.Base.Enums;

namespace NormeLin.Plm.Production
{
    /// <summary>
    /// classe dédié à l'exploitation de la table
    /// </summary>
    public class Prod_Progress_Table : Table<Prod_Progress_Row>
    {
        /// <param name="dt"></param>
        public Prod_Progress_Table(SP_DataTable dt) : base(dt) { }

        /// <summary>
        /// Sets the table name, declares the columns, a three-part key and a standard column.
        /// sChampId stays empty because rows are identified by the multiple key rather than a
        /// single column.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = lm.iwe( 1080787);
            sChampId = ""; //clé multiple
            base.CreateColumn(lm.iwe( 1080767), lm.iwe( 1080708), lm.iwe( 1080684), lm.iwe( 1080700), lm.iwe( 1080655), lm.iwe( 1080659), lm.iwe( 1080634), lm.iwe( 1080590));
            base.CreateKey(lm.iwe( 1080545), lm.iwe( 1080527), lm.iwe( 1080518));
            base.CreateStandardColumn(lm.iwe( 1080762));
        }

        /// <summary>
        /// Called by the base Table when saving; it delegates to the factory, which relies on the
        /// adapter from the last load.
        /// </summary>
        protected override void GoFactorySave()
        {
            Prod_Progress_Factory.Save(this);
        }

    }

    /// <summary>
    /// Class used to talk with database.
    /// </summary>
    public static class Prod_Progress_Factory
    {
        /// <summary>
        /// Shared by every call in this factory. GetAll and GetForLevel overwrite it, and Save
        /// writes through whichever adapter was set last. It is null until one of those loads has
        /// run.
        /// </summary>
        private static DbDataAdapter adapter = null;

        /// <summary>
        /// To get datatable content.
        /// </summary>
        public static Prod_Progress_Table GetAll()
        {
            // The adapter is passed by ref so the call can replace the shared adapter with the one
            // used for this load.
            return new Prod_Progress_Table(ConnexionManager.PlmMain.GetSPAll(lm.iwe( 956371), ref adapter));
        }

        /// <summary>
        /// To get datatable content for a progress level.
        /// </summary>
        public static Prod_Progress_Table GetForLevel(ProgressBarLevel progressBarLevel, string condAdd = "", int cpyId = -1, List<int> bradavanId = null, ConnectionMsSql connection = null)
        {
            // FROM_SQL starts as null, and string concatenation treats null as empty, so the first
            // += in each case works without initialising it.
            string FROM_SQL = null;
            string SORT_SQL;

            // When the caller gives no connection, ConnexionManager.PlmMain is used. The same
            // connection builds the command, adds the parameters and runs it.
            if (connection == null)
            {
                connection = ConnexionManager.PlmMain; ;
            }

            SP_DataTable dt = null;
            string CPY_ID_PatternBEG = null;
            bool IsVOF = false;
            string idChmp = null, SelectId = null, SelectDescrpt = null, JoinTable = null, COND_ADD_FROM_SQL = null, COND_ADD_SORT_SQL = null, COND_ADD_WHERE_SQL = null, COND_ADD_SELECT_SQL = null;
            //
            switch (progressBarLevel)
            {
                // For both MiseProduction levels, FROM_SQL stays null when there is neither a
                // positive cpyId nor an extra condition. Otherwise one FROM line is added, and a
                // longer subquery is built only when condAdd contains at least one of three
                // markers.
                case (ProgressBarLevel.MiseProduction_CALCUL_CENTER):
                case (ProgressBarLevel.MiseProduction_CALCUL_NEST):
                    JoinTable = lm.iwe(959960);
                    idChmp = lm.iwe(959922);
                    if (cpyId <= 0 && condAdd == string.Empty)
                        break;
                    // The company fragment is inserted only when cpyId is positive, the same test
                    // that later adds the company parameter. With the default cpyId of -1 the
                    // fragment is empty.
                    CPY_ID_PatternBEG = (cpyId > 0) ? lm.iwe(959881) : string.Empty;
                    FROM_SQL += lm.iwe( 959663) + CPY_ID_PatternBEG + lm.iwe( 959636) + Environment.NewLine;
                    SelectId = lm.iwe( 959738);
                    SelectDescrpt = lm.iwe( 959854);
                    // If condAdd contains none of the three markers, the case stops here and keeps
                    // condAdd for the outer WHERE part.
                    if (condAdd.IndexOf(lm.iwe( 959703)) < 0 && condAdd.IndexOf(lm.iwe( 959698)) < 0 && condAdd.IndexOf(lm.iwe( 959894)) < 0)
                        break;
                    FROM_SQL += lm.iwe( 959713) + Environment.NewLine;
                    FROM_SQL += lm.iwe( 959524) + Environment.NewLine;
                    FROM_SQL += lm.iwe( 960447) + Environment.NewLine;
                    FROM_SQL += lm.iwe( 959663) + CPY_ID_PatternBEG + lm.iwe( 959636) + Environment.NewLine;
                    FROM_SQL += lm.iwe( 959638) + Environment.NewLine;
                    // Each extra join line is added only when condAdd mentions its marker. The
                    // third marker also pulls in the two lines of the second marker.
                    if (condAdd.IndexOf(lm.iwe( 959703)) >= 0)
                        FROM_SQL += lm.iwe( 960399) + Environment.NewLine;
                    //Condition générique
                    if (condAdd.IndexOf(lm.iwe( 959698)) >= 0 || condAdd.IndexOf(lm.iwe( 959894)) >= 0)
                    {
                        FROM_SQL += lm.iwe( 960745) + Environment.NewLine;
                        FROM_SQL += lm.iwe( 960730) + Environment.NewLine;
                        if (condAdd.IndexOf(lm.iwe( 959894)) >= 0)
                        {
                            FROM_SQL += lm.iwe( 960659) + Environment.NewLine;
                        }
                    }
                    // The level number is formatted into the subquery and condAdd is appended to
                    // it. condAdd is then cleared so the same condition is not added a second time
                    // to the outer WHERE part.
                    FROM_SQL += string.Format(lm.iwe( 961163), (int)progressBarLevel) + condAdd + Environment.NewLine; ;
                    FROM_SQL += lm.iwe( 961094) + Environment.NewLine;
                    condAdd = "";
                    break;
                // Setting IsVOF switches to the second query shape: its own join table, extra
                // where and select fragments, no level filter in the WHERE part, and an extra
                // block at the end.
                case (ProgressBarLevel.MissingParts_Computed_Production_LEVEL):
                    IsVOF = true;
                    JoinTable = lm.iwe( 962036);
                    idChmp = lm.iwe( 961987);
                    CPY_ID_PatternBEG = (cpyId > 0) ? lm.iwe( 961960) : string.Empty;
                    FROM_SQL = lm.iwe( 961974) + CPY_ID_PatternBEG + lm.iwe( 959636) + Environment.NewLine;
                    break;
                // These two levels share one FROM line with the company fragment and differ only
                // in idChmp. SelectId and SelectDescrpt stay null here, so they add nothing to the
                // select.
                case (ProgressBarLevel.Workshop_Preparation):
                case (ProgressBarLevel.Board_preparation_CALCUL_CENTER):
                    JoinTable = lm.iwe( 959960);
                    idChmp = lm.iwe( 961885);
                    CPY_ID_PatternBEG = (cpyId > 0) ? lm.iwe( 961960) : string.Empty;
                    FROM_SQL = FROM_SQL + lm.iwe( 965125) + CPY_ID_PatternBEG + lm.iwe( 959636) + Environment.NewLine;
                    break;
                // Same shape as MissingParts_Computed_Production_LEVEL, with a different join
                // table and id column.
                case (ProgressBarLevel.WorkingPlaces):
                    IsVOF = true;
                    JoinTable = lm.iwe( 966085);
                    idChmp = lm.iwe( 965663);
                    CPY_ID_PatternBEG = (cpyId > 0) ? lm.iwe( 961960) : string.Empty;
                    FROM_SQL = lm.iwe( 961974) + CPY_ID_PatternBEG + lm.iwe( 959636) + Environment.NewLine;
                    break;
                case (ProgressBarLevel.Workshop_Intervention_LEVEL):
                    JoinTable = lm.iwe( 959960);
                    idChmp = lm.iwe( 965654);
                    CPY_ID_PatternBEG = (cpyId > 0) ? lm.iwe( 961960) : string.Empty;
                    FROM_SQL = FROM_SQL + lm.iwe( 965125) + CPY_ID_PatternBEG + lm.iwe( 959636) + Environment.NewLine;
                    break;
                // Any other level is rejected before any SQL or command is built.
                default:
                    throw new InvalidOperationException(lm.iwe( 966608));
            }
            //Condition générique
            COND_ADD_FROM_SQL = (IsVOF) ? JoinTable : lm.iwe( 959960);
            // The id-list join is added only when bradavanId has at least one entry, which is the
            // same test that adds the list parameter. A null or empty list leaves the join null,
            // and it then concatenates as nothing. For VOF levels the join uses JoinTable; for
            // other levels it uses the fixed table that those cases also use as JoinTable.
            COND_ADD_SORT_SQL = (bradavanId != null && bradavanId.Count > 0) ? lm.iwe( 966538) + COND_ADD_FROM_SQL + lm.iwe( 966269) : null;
            // For levels without IsVOF, both fragments are null, so each of the many places where
            // they appear in SORT_SQL adds nothing.
            COND_ADD_WHERE_SQL = (IsVOF) ? lm.iwe( 966223) : null;
            COND_ADD_SELECT_SQL = (IsVOF) ? lm.iwe( 966211) : null;

            // SelectId and SelectDescrpt are null except in the MiseProduction cases that get past
            // the first early break, so for other levels they add nothing.
            SORT_SQL = COND_ADD_SELECT_SQL + lm.iwe( 966227) + JoinTable + lm.iwe( 966154) + idChmp + lm.iwe( 966159) + SelectId;
            SORT_SQL += lm.iwe( 999624) + COND_ADD_WHERE_SQL + lm.iwe( 999635) + COND_ADD_WHERE_SQL + lm.iwe( 999569) + COND_ADD_WHERE_SQL + lm.iwe( 999509) + COND_ADD_WHERE_SQL + lm.iwe( 999449) + COND_ADD_WHERE_SQL + lm.iwe( 1000402) + COND_ADD_WHERE_SQL + lm.iwe( 1000127) + COND_ADD_WHERE_SQL + lm.iwe( 1000067) + COND_ADD_WHERE_SQL + lm.iwe( 1000127) + COND_ADD_WHERE_SQL + lm.iwe( 1000050) + COND_ADD_WHERE_SQL + lm.iwe( 999998) + SelectDescrpt + lm.iwe( 999624) + FROM_SQL + lm.iwe( 999624) + COND_ADD_SORT_SQL + Environment.NewLine;

            string CONDITIONS_SQL = null;
            if (!IsVOF)
            {
                // Example: for a level without IsVOF and with condAdd X, CONDITIONS_SQL becomes
                // the formatted level condition, then the text from lm.iwe(1000775), then X. For a
                // VOF level with an empty condAdd it stays null, and no WHERE block is added.
                CONDITIONS_SQL = CONDITIONS_SQL + string.Format(lm.iwe( 1000797), (int)progressBarLevel);
            }
            if (condAdd != string.Empty)
            {
                // The connector is added only after a level condition, so for a VOF level
                // CONDITIONS_SQL starts directly with condAdd.
                CONDITIONS_SQL += (CONDITIONS_SQL != null) ? lm.iwe( 1000775) : null;
                CONDITIONS_SQL = CONDITIONS_SQL + condAdd + Environment.NewLine;
            }
            if (CONDITIONS_SQL != null)
            {
                SORT_SQL = SORT_SQL + lm.iwe( 1000715) + CONDITIONS_SQL + lm.iwe( 1001376) + Environment.NewLine;
            }

            // VOF levels append a second block that repeats FROM_SQL and the id-list join and
            // refers to JoinTable and idChmp several times.
            if (IsVOF)
                SORT_SQL += lm.iwe( 1007022) + JoinTable + lm.iwe( 1007007) + idChmp + lm.iwe( 1006751) + JoinTable + lm.iwe( 966154) + idChmp + lm.iwe( 1008476) + FROM_SQL + lm.iwe( 1009618) + COND_ADD_SORT_SQL + lm.iwe( 1012240) + idChmp + lm.iwe( 1013409) + idChmp + lm.iwe( 1013389) + idChmp + lm.iwe( 1013379) + idChmp + lm.iwe( 1013366) + Environment.NewLine;

            // Parameters are added under the same tests that added the company fragment and the
            // id-list join, so the command text and its parameters stay in step.
            var com = connection.GetCommand(SORT_SQL);
            if (cpyId > 0)
                connection.AddParameter(com, lm.iwe( 1013272), DbType.Int32, cpyId);
            if (bradavanId != null && bradavanId.Count > 0)
                connection.AddIntListParameter(com, lm.iwe( 1014262), bradavanId);
                
            // Runs the command, fills dt and replaces the shared adapter, so a later Save writes
            // through the adapter for this query.
            adapter = connection.GetSPTableEtDataAdapter(com, ref dt);

            return new Prod_Progress_Table(dt);
        }

        /// <summary>
        /// To get dataview with all informations linked to a specific production level for production monitoring indicators.
        /// </summary>
        public static DataView GetProductionMonitorForAnalysis(ProgressBarLevel progressBarLevel, string condAdd = "", int cpyId = -1, List<int> bradavanId = null, ConnectionMsSql connection = null)
        {
            // Loading through GetForLevel also replaces the shared adapter that Save uses.
            var dtPayable = Prod_Progress_Factory.GetForLevel(progressBarLevel, condAdd, cpyId, bradavanId, connection);

            // A null table gives a null view; otherwise the view wraps the DataTable that was
            // loaded.
            if (dtPayable != null)
            {
                return new DataView(dtPayable.GetDataTable());
            }
            return null;
        }

        /// <summary>
        /// To get datacommand with all informations linked to a specific production level for production monitoring indicators.
        /// </summary>
        public static DbCommand GetProductionMonitorCommandForAnalysis(ProgressBarLevel progressBarLevel, string condAdd = "", int cpyId = -1, List<int> bradavanId = null)
        {
            string CPY_ID_PatternBEG = null;
            string JoinTable = null, COND_ADD_FROM_SQL = null;
            string FROM_SQL = null;
            string SORT_SQL;
            string CONDITIONS_SQL;

            // Only two levels are accepted here. The command is always built on
            // ConnexionManager.PlmMain, and the shared adapter is left untouched.
            switch (progressBarLevel)
            {
                case (ProgressBarLevel.MiseProduction_CALCUL_NEST):
                    JoinTable = lm.iwe( 1035085);
                    // With no positive cpyId and an empty condAdd, FROM_SQL stays null and this
                    // case contributes no FROM text.
                    if (cpyId <= 0 && condAdd == string.Empty)
                        break;
                    CPY_ID_PatternBEG = (cpyId > 0) ? lm.iwe( 1035090) : string.Empty;
                    FROM_SQL = FROM_SQL + lm.iwe( 1035020) + CPY_ID_PatternBEG + lm.iwe( 1034993) + Environment.NewLine;
                    // If none of the three markers appear in condAdd, only the single FROM line is
                    // kept and condAdd stays for the WHERE part.
                    if (condAdd.IndexOf(lm.iwe( 1035060)) < 0 && condAdd.IndexOf(lm.iwe( 1035071)) < 0 && condAdd.IndexOf(lm.iwe( 1034995)) < 0)
                        break;
                    FROM_SQL = FROM_SQL + lm.iwe( 1034948) + Environment.NewLine;
                    FROM_SQL = FROM_SQL + lm.iwe( 1034875) + Environment.NewLine;
                    FROM_SQL = FROM_SQL + lm.iwe( 1034973) + Environment.NewLine;
                    FROM_SQL = FROM_SQL + lm.iwe( 1035020) + CPY_ID_PatternBEG + lm.iwe( 1034993) + Environment.NewLine;
                    FROM_SQL = FROM_SQL + lm.iwe( 1034925) + Environment.NewLine;
                    if (condAdd.IndexOf(lm.iwe( 1035060)) >= 0)
                        FROM_SQL = FROM_SQL + lm.iwe( 1034784) + Environment.NewLine;
                    //Condition générique
                    if (condAdd.IndexOf(lm.iwe( 1035071)) >= 0 || condAdd.IndexOf(lm.iwe( 1034995)) >= 0)
                    {
                        FROM_SQL = FROM_SQL + lm.iwe( 1034770) + Environment.NewLine;
                        FROM_SQL = FROM_SQL + lm.iwe( 1035715) + Environment.NewLine;
                        if (condAdd.IndexOf(lm.iwe( 1034995)) >= 0)
                        {
                            FROM_SQL = FROM_SQL + lm.iwe( 1035703) + Environment.NewLine;
                        }
                    }
                    // condAdd goes into the subquery here and is cleared afterwards, so it is not
                    // repeated in the outer conditions.
                    FROM_SQL = FROM_SQL + string.Format(lm.iwe( 1035623), (int)progressBarLevel) + condAdd + Environment.NewLine; ;
                    FROM_SQL = FROM_SQL + lm.iwe( 1035601) + Environment.NewLine;
                    condAdd = "";
                    break;
                case (ProgressBarLevel.Board_preparation_CALCUL_CENTER):
                    JoinTable = lm.iwe( 1035085);
                    // The company fragment is added only for a positive cpyId, in step with the
                    // parameter added below.
                    CPY_ID_PatternBEG = (cpyId > 0) ? lm.iwe( 1035507) : string.Empty;
                    FROM_SQL = FROM_SQL + lm.iwe( 1035454) + CPY_ID_PatternBEG + lm.iwe( 1034993) + Environment.NewLine;
                    break;
                default:
                    throw new InvalidOperationException(lm.iwe( 1035365));
            }
            //Condition générique
            COND_ADD_FROM_SQL = (bradavanId != null && bradavanId.Count > 0) ? lm.iwe( 1035352) + JoinTable + lm.iwe( 1035270) : null;
            // The id-list join comes right after the FROM part and is empty when bradavanId is
            // null or has no entries.
            SORT_SQL = lm.iwe( 1036264) + FROM_SQL + lm.iwe( 1036441) + COND_ADD_FROM_SQL + Environment.NewLine;

            CONDITIONS_SQL = null;
            // Unlike GetForLevel, the level condition is always added, so CONDITIONS_SQL is never
            // null and the WHERE block is always appended.
            CONDITIONS_SQL = CONDITIONS_SQL + string.Format(lm.iwe( 1036360), (int)progressBarLevel);
            if (condAdd != string.Empty)
            {
                // The connector always comes before condAdd, because a level condition always
                // precedes it.
                CONDITIONS_SQL = CONDITIONS_SQL + lm.iwe( 1036396) + condAdd + Environment.NewLine;
            }
            if (CONDITIONS_SQL != null)
            {
                SORT_SQL = SORT_SQL + lm.iwe( 1036374) + CONDITIONS_SQL + lm.iwe( 1037007) + Environment.NewLine;
            }
            // A closing fragment is always appended last, whatever the level or filters.
            SORT_SQL += lm.iwe( 1036993) + Environment.NewLine;

            var com = ConnexionManager.PlmMain.GetCommand(SORT_SQL);
            if (cpyId > 0)
                ConnexionManager.PlmMain.AddParameter(com, lm.iwe( 1037771), DbType.Int32, cpyId);
            if (bradavanId != null && bradavanId.Count > 0)
                ConnexionManager.PlmMain.AddIntListParameter(com, lm.iwe( 1037763), bradavanId);

            // The caller runs the command and owns it; nothing in this method executes it.
            return com;
        }

        /// <summary>
        /// To delete datatable content.
        /// </summary>
        public static void DeleteAll()
        {
            // Passes a fixed key from lm.iwe to ConnexionManager.PlmMain.DeleteAll and ignores the
            // static adapter.
            ConnexionManager.PlmMain.DeleteAll(lm.iwe( 1040626));
        }

        /// <summary>
        /// To get datatable count content.
        /// </summary>
        public static int NbEnregistrement()
        {
            // Returns the count straight from ConnexionManager.PlmMain.GetRowCount without loading
            // any rows.
            return ConnexionManager.PlmMain.GetRowCount(lm.iwe( 1040571));
        }

        /// <summary>
        /// To save datatable content.
        /// </summary>
        public static void Save(Prod_Progress_Table tblProdProgress)
        {
            // Uses the adapter from the most recent GetAll or GetForLevel, even if that load was
            // for a different level than tblProdProgress. If neither has run, the adapter passed
            // here is still null.
            ConnexionManager.PlmMain.SaveTable(adapter, tblProdProgress);
        }
    }
}
