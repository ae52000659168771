/*
 * Describes the PART_PROCESSES table and its rows, and loads and saves them through a static
 * factory. The factory fills a PartProcesses_Table either from stored procedures or from SQL text
 * it builds, and each load keeps its data adapter in one shared static field. Save writes a table
 * back through that stored adapter, and the table's own GoFactorySave calls it, so a save should
 * follow the load whose adapter it needs. GetPartProcessesByCpyIdQuery only returns SQL text and
 * never touches the adapter.
 */
namespace NormeLin.Plm.PartProcesses {
    using System;
    using System.Data;
    using System.Data.Common;
    using NormeLin;
    using Jalvavel.Fnc;


    public class PartProcesses_Table : Table<PartProcesses_Row> {

        public PartProcesses_Table(SP_DataTable dt) : base(dt) { }

        public PartProcesses_Table() : base() { }

        /// <summary>
        /// Sets the table name, the id column PRC_ID, the key and the standard columns, then calls
        /// the base last so it runs after these fields are set.
        /// </summary>
        protected override void SetDescription() {
            #region The table
            nomTable = "PART_PROCESSES";
            #endregion The table
            sChampId = "PRC_ID";
            #region Identity
            base.CreateColumn(new string[] { "PRC_ID", "PRC_NAM", "CPY_ID" });
            #endregion Identity
            #region Keys
            base.CreateKey(new string[] { "PRC_ID" });
            #endregion Keys
            #region The Columns

            // CPY_NAM is filled only by queries that join COMPANY, such as GetAllWithCpyName;
            // GetByCpyId does not select it.
            base.CreateStandardColumn(new string[] { 
                                                     "PRC_NAM", 
                                                     "PRC_OPT", 
                                                     "CPY_ID",
                                                     "CPY_NAM",
                                                   });
            #endregion The Columns
            base.SetDescription();
        }

        /// <summary>
        /// Goes through the factory, so the save uses the adapter of whichever factory load ran
        /// most recently.
        /// </summary>
        protected override void GoFactorySave() {
            PartProcesses_Factory.Save(this);
        } // GoFactorySave
    }

    [System.Diagnostics.DebuggerDisplay("PRC_NAM={this.PRC_NAM}")]
    public class PartProcesses_Row : Row {

        /// <summary>
        /// Read-only here because PRC_ID is the key column named by sChampId.
        /// </summary>
        public object PRC_ID {
            get { return this["PRC_ID"]; }
        }

        public object CPY_ID {
            get { return this["CPY_ID"]; }
            set { this["CPY_ID"] = value; }
        }

        public object PRC_NAM {
            get { return this["PRC_NAM"]; }
            set { this["PRC_NAM"] = value; }
        }

        public object PRC_OPT {
            get { return this["PRC_OPT"]; }
            set { this["PRC_OPT"] = value; }
        }
        public object CPY_NAM {
            get { return this["CPY_NAM"]; }
            set { this["CPY_NAM"] = value; }
        }
        #region constructors
        public PartProcesses_Row(DataTable dt) : base(dt) { }
        public PartProcesses_Row(DataRow dr) : base(dr) { }
        #endregion constructors
    }

    public static class PartProcesses_Factory {

        /// <summary>
        /// Each load replaces this adapter. For example, GetAll followed by GetByCpyId leaves
        /// GetByCpyId's adapter, and Save then uses that one.
        /// </summary>
        static DbDataAdapter PartProcessesAdapter;

        private static string GetAll_Q { get { return "PartProcessesGetAll"; } }

        #region GetPartProcessesByCpyIdQuery
        /// <summary>
        /// The company id is put straight into the SQL text, not bound as a parameter. The join
        /// ties COMPANY to PAR_PRC and only that company's processes are kept. For
        /// example, cpyId 7 returns the processes of company 7 with its CPY_NAM.
        /// </summary>
        public static string GetPartProcessesByCpyIdQuery(int cpyId) {
            string sCmd = "";
            sCmd += "select PRC_ID, PRC_NAM, PAR_PRC.CPY_ID, CPY_NAM, PRC_OPT" + Environment.NewLine;
            sCmd += "FROM PAR_PRC" + Environment.NewLine;
            // The LEFT join keeps a process whose CPY_ID matches no company, and its CPY_NAM is
            // then null.
            sCmd += "LEFT" + Environment.NewLine;
            sCmd += "JOIN COMPANY ON COMPANY.CPY_ID = PAR_PRC.CPY_ID" + Environment.NewLine;
            sCmd += string.Format("WHERE PAR_PRC.CPY_ID = {0}", cpyId);
            return sCmd;
        } 
        #endregion GetPartProcessesByCpyIdQuery

        public static PartProcesses_Table GetAll() {
            // The adapter is passed by ref so the call can store the one Save will use later.
            return new PartProcesses_Table(ConnexionManager.PlmMain.GetSPAll(GetAll_Q, ref PartProcessesAdapter));
        }

        public static PartProcesses_Table GetById(int partProcessId) {
            return new PartProcesses_Table(ConnexionManager.PlmMain.GetSPById("PartProcessesGetFromId", "@PRC_ID", partProcessId, ref PartProcessesAdapter, ""));
        }

        /// <summary>
        ///  Renvoie un DataTable des processus d'usinage pour une entreprise MAIS sans le nom de l'entreprise
        /// </summary>
        /// <returns>the DataTable</returns>
        public static PartProcesses_Table GetByCpyId(int cpyId) {
            string sCmd = "";
            DbCommand dbCmd = null;
            sCmd += "SELECT PAR_PRC.PRC_ID, PAR_PRC.PRC_NAM, PAR_PRC.CPY_ID, PAR_PRC.PRC_OPT" + Environment.NewLine;
            sCmd += "FROM PAR_PRC" + Environment.NewLine;
            // The company id is bound as the parameter @CPY_ID rather than put into the text.
            sCmd += "WHERE PAR_PRC.CPY_ID = @CPY_ID";
            dbCmd = ConnexionManager.PlmMain.GetCommand(sCmd);
            ConnexionManager.PlmMain.AddIntParameter(dbCmd, "@CPY_ID", cpyId);
            SP_DataTable dt = null;
            // The adapter built for this command replaces the stored one.
            PartProcessesAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dt);
            return new PartProcesses_Table(dt);
        }

        /// <summary>
        ///  Renvoie un DataTable des processus d'usinage pour une entreprise AVEC le nom de l'entreprise
        /// </summary>
        /// <returns>the DataTable</returns>
        public static PartProcesses_Table GetAllWithCpyName() {
            string sCmd = "";
            DbCommand dbCmd = null;
            sCmd += "SELECT PAR_PRC.PRC_ID, PAR_PRC.PRC_NAM, PAR_PRC.CPY_ID, COMPANY.CPY_NAM, PAR_PRC.PRC_OPT" + Environment.NewLine;
            // The RIGHT join from COMPANY keeps every PAR_PRC row. For example, a process with
            // CPY_ID 9 and no company 9 is still returned, with CPY_NAM null.
            sCmd += "FROM COMPANY" + Environment.NewLine;
            sCmd += "RIGHT" + Environment.NewLine;
            sCmd += "JOIN PAR_PRC ON COMPANY.CPY_ID = PAR_PRC.CPY_ID";
            dbCmd = ConnexionManager.PlmMain.GetCommand(sCmd);
            SP_DataTable dt = null;
            PartProcessesAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dt);
            return new PartProcesses_Table(dt);
        }

        // --------------------------

        public static void Save(PartProcesses_Table partProcesses) {
            // Uses the adapter left by the latest load, whatever table that load returned, so the
            // table passed in should come from that same load.
            ConnexionManager.PlmMain.SaveTable(PartProcessesAdapter, partProcesses);
        } // Save
    }
}
