/*
 * Reads and saves weekly production scheduling rows. Scheduling_Table describes the SCHEDULING
 * columns and key, and Scheduling_Row exposes each column as an untyped property.
 * Scheduling_Factory runs the queries through a connection, PlmMain by default, and keeps the data
 * adapter of the last query in one static field. Save writes a table back through that adapter, so
 * it only matches the table from the most recent GetScheduling or GetForProjectScheduling call.
 * GetForProjectScheduling returns a raw table from SCHEDULING_FOR_GANTT, filtered by id sets and a
 * date range, rather than a Scheduling_Table.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;


namespace NormeLin.Plm
{
    #region CirPproject

    /// <summary>
    /// Table
    /// </summary>
    public partial class Scheduling_Table : Table<Scheduling_Row>
    {
      


        /// <summary>
        /// Name of the table in the database, the same value SetDescription gives nomTable.
        /// </summary>
        public const string Name = "SCHEDULING";
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dt"></param>
        public Scheduling_Table(SP_DataTable dt) : base(dt)
        {

        }

        /// <summary>
        /// Constructor Nouvelle table
        /// </summary>
        public Scheduling_Table() : base()
        {

        }

        //---------------------------------------------------------------
        /// <summary>
        /// Description de la table
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "SCHEDULING";
            // SCH_ID is the identifier column and, on the next lines, the only key column.
            sChampId = "SCH_ID";
            CreateColumn(new string[] { "SCH_ID", "SCH_YEAR", "SCH_WEEK", "SCH_DAY", "SCH_WS_NUMBER", "WS_ID", "PCS_ID", "SCH_QTY", "SCH_PRODUCED_QTY", "SCH_ORD" });
            CreateKey(new string[] { "SCH_ID" });
            CreateAllStandardColumn();
        }
        protected override void GoFactorySave()
        {
            // Saving goes through the factory, which uses the shared adapter from the last query.
            Scheduling_Factory.Save(this);
        }
      

    }
    #endregion

    /// <summary>
    /// Classe de creation des tables
    /// </summary>
    public class Scheduling_Factory
    {
        /// <summary>
        /// Replaced by every query method and read by Save. Two tables loaded one after the other
        /// share the adapter of the second.
        /// </summary>
        private static DbDataAdapter _cmdAdapter;
        /// <summary>
        /// Renvoie la planification, filtrée sur une semaine si elle est renseignée
        /// </summary>
        /// <param name="cpyId">Id de la société</param>
        /// <param name="selectedWeek">Semaine recherchée</param>
        /// <param name="cnxObject">Connection a utiliser null si parametre non utiliser principal</param>
        /// <returns>Retourne une Table Scheduling_Table</returns>
        public static Scheduling_Table GetScheduling(int cpyId, WeekNumber selectedWeek, ConnectionFlavorBase cnxObject = null)
        {
            SP_DataTable myTable = null;
            string sCommande;
            // A null connection falls back to the main connection.
            if (cnxObject is null)
                cnxObject = ConnexionManager.PlmMain;
            // A null or DBNull week leaves the WHERE clause empty, so every row is returned.
            // Otherwise Year and Number are written straight into the SQL as a single-week filter.
            string sSelectedWeek = selectedWeek.IsNullOrDbNull() ? "" : $" WHERE SCH_YEAR ={selectedWeek.Year} AND SCH_WEEK = {selectedWeek.Number} ";
            sCommande = $@"
SELECT 
	SCH_ID
	,SCH_YEAR
	,SCH_WEEK
	,SCH_DAY
	,SCH_WS_NUMBER
	,WS_ID
	,SCH_ORD
	,PCS_ID
	,SCH_QTY
	,SCH_PRODUCED_QTY
FROM SCHEDULING {sSelectedWeek}";
            DbCommand cmd = cnxObject.GetCommand(sCommande);

            // Builds the adapter and fills myTable through the ref argument. The adapter is kept
            // so Save can write this table back later.
            _cmdAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref myTable);
            cnxObject.AddParameter(cmd, "CPY_ID", System.Data.DbType.Int32, cpyId);
            return new Scheduling_Table(myTable);
        }


      /// <summary>
      /// Each filter keeps only rows whose column value is in the matching table-valued parameter.
      /// Because all four are joined with AND, a row must match all four id sets.
      /// </summary>
      const string c_idCommFil = " COM_ID IN (SELECT * FROM @COM_IDS) ";
        const string c_idDwgFil = " DWG_ID IN (SELECT * FROM @DWG_IDS) ";
        const string c_idFasFil = " FAS_OPT_ID IN (SELECT * FROM @FAS_OPT_IDS) "; 
        const string c_jobFil = "JOB_ID IN (SELECT * FROM @JOB_IDS) "; 
        public static SP_DataTable GetForProjectScheduling(
            HashSet<int> comIds,
            HashSet<int> dwgIds,
            HashSet<int> fasIds,
            HashSet<int> jobIds,
            DateTime startDate,
            DateTime endDate,
            ConnectionFlavorBase cnxObject = null)
        {
          
            if (cnxObject is null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable myTable = null;
            // Both date bounds are inclusive: rows from startDate through endDate are kept.
            string sCommande = $@"
SELECT 
    COM_ID,
    DWG_ID,
    JOB_ID,
    FAS_OPT_ID,
    SCH_YEAR,
    SCH_WEEK,
    SCH_DAY,
    JRO_C1,
    SCH_PRODUCED_QTY AS PRODUCED_QTY
FROM SCHEDULING_FOR_GANTT
WHERE {c_idCommFil} AND {c_idDwgFil} AND {c_jobFil} AND {c_idFasFil} 
  AND SCH_DAT >= @SCH_DAT_MIN AND SCH_DAT <= @SCH_DAT_MAX";
           DbCommand cmd = cnxObject.GetCommand(sCommande);
            // The parameter names, without the @, match the names used in the SQL above.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "FAS_OPT_IDS", fasIds);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "DWG_IDS", dwgIds);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "JOB_IDS", jobIds);
            ConnexionManager.PlmMain.AddDateParameter(cmd, "SCH_DAT_MIN", startDate);
            ConnexionManager.PlmMain.AddDateParameter(cmd, "SCH_DAT_MAX", endDate);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "COM_IDS", comIds);

            // Replaces the adapter that Save uses, even though this method returns a plain
            // SP_DataTable.
            _cmdAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref myTable);
            return myTable;
        }
        /// <summary>
        /// Relies on _cmdAdapter having been set by an earlier query; the table passed in should
        /// come from that same query.
        /// </summary>
        public static void Save(  Scheduling_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(_cmdAdapter, table);
        }
    }

    /// <summary>
    /// SCHEDULING
    /// </summary>
    [System.Diagnostics.DebuggerDisplay(
        "SCH_ID={this.SCH_ID}," +
        "DATE={this.SCH_YEAR}/{this.SCH_WEEK}/{this.SCH_DAY}, " +
        "SCH_ORD={this.SCH_ORD}, " +
        "WS_ID={this.WS_ID}, " +
        "PCS_ID={this.PCS_ID}, " +
        "SCH_QTY={this.SCH_QTY}")]
    public partial class Scheduling_Row : Row
    {
        /// <summary>
        /// Each property reads or writes the row's column of the same name as an object, so callers
        /// convert the value themselves.
        /// </summary>
        public object SCH_ID
        {
            get { return this["SCH_ID"]; }
            set { this["SCH_ID"] = value; }
        }

        public object SCH_YEAR
        {
            get { return this["SCH_YEAR"]; }
            set { this["SCH_YEAR"] = value; }
        }

        public object SCH_WEEK
        {
            get { return this["SCH_WEEK"]; }
            set { this["SCH_WEEK"] = value; }
        }
        public object SCH_DAY
        {
            get { return this["SCH_DAY"]; }
            set { this["SCH_DAY"] = value; }
        }

        public object WS_ID
        {
            get { return this["WS_ID"]; }
            set { this["WS_ID"] = value; }
        }

        public object SCH_WS_NUMBER
        {
            get { return this["SCH_WS_NUMBER"]; }
            set { this["SCH_WS_NUMBER"] = value; }
        }

        public object SCH_ORD
        {
            get { return this["SCH_ORD"]; }
            set { this["SCH_ORD"] = value; }
        }
        public object PCS_ID
        {
            get { return this["PCS_ID"]; }
            set { this["PCS_ID"] = value; }
        }


        public object SCH_QTY
        {
            get { return this["SCH_QTY"]; }
            set { this["SCH_QTY"] = value; }
        }

        public object SCH_DAT
        {
            get { return this["SCH_DAT"]; }
            set { this["SCH_DAT"] = value; }
        }

        public object SCH_PRODUCED_QTY
        {
            get { return this["SCH_PRODUCED_QTY"]; }
            set { this["SCH_PRODUCED_QTY"] = value; }
        }


        public Scheduling_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public Scheduling_Row(System.Data.DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// A new schedule line starts with a produced quantity of 0.
        /// </summary>
        public override void SetDefaultValue()
        {
            SCH_PRODUCED_QTY = 0;
        }
    }
}
