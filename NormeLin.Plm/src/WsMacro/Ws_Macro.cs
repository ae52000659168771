/*
 * Maps the WS_MACRO table, whose rows link an MCW1 record (MACF_ID) to a workshop (WS_ID), to a
 * typed table, and supplies a static factory that loads and saves it. Every load or query method
 * stores the data adapter it gets in one shared static field, and Save writes through whatever
 * adapter was stored last, so a table should be saved after the call that loaded it and before any
 * other factory query. The factory also returns read-only results: per-workshop link flags,
 * per-company workshop links, and a list of company macros that turns each MACRO row into a
 * technology item on demand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

using ValvoNia.Base.Extensions;
using NormeLin.Base.MacroTechnologies;
using Jalvavel.Processes.Base;
using ValvoNia.Cad.Cam3D;
using Core = ValvoNia;

namespace NormeLin.Plm.WsMacro
{
	#region NormeLin.Plm.WsMacro.Table

	/// <summary>
	/// Typed wrapper over WS_MACRO rows; saving is handed to WsMacro_Factory.Save.
	/// </summary>
	public class WsMacro_Table : Table<WsMacro_Row>
	{
        public const string TABLE_NAME = "WS_MACRO";
        public const string WSMAC_ID = "WSMAC_ID";
        public const string MACF_ID = "MACF_ID";
        public const string WS_ID = "WS_ID";
        

		/// <summary>
		/// Wraps a table already filled by the factory; AllowNew lets callers add rows before
		/// saving.
		/// </summary>
		public WsMacro_Table(SP_DataTable dt)
		: base(dt)
		{
			this.AllowNew = true;
		}
		public WsMacro_Table()
		: base()
		{
			this.AllowNew = true;
		}

		/// <summary>
		/// Declares the schema: MACF_ID and WS_ID as data columns, WSMAC_ID as both key and id
		/// field, plus the base class's standard columns.
		/// </summary>
		protected override void SetDescription()
		{
			this.nomTable = TABLE_NAME;	
			this.CreateColumn(MACF_ID, WS_ID);	
			base.CreateKey(new string[] { WSMAC_ID });
			this.sChampId = WSMAC_ID;

			base.CreateStandardColumn(true, true, true, true);	
		}

		/// <summary>
		/// Saves through the factory, which uses the most recently stored adapter rather than one
		/// tied to this table.
		/// </summary>
		protected override void GoFactorySave()
		{
			WsMacro_Factory.Save(this);
		}
	}

	#endregion

	#region NormeLin.Plm.WsMacro.Factory

	public static class WsMacro_Factory
	{
		/// <summary>
		/// Shared by every method and every table instance; each load or query replaces it, and
		/// Save reads it.
		/// </summary>
		private static DbDataAdapter m_adapterMethod;

		public static WsMacro_Table GetAll(ConnectionMsSql cnxObject = null)
		{
			// A null connection falls back to ConnexionManager.PlmMain, the same default used by
			// every method here.
			if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

			return new WsMacro_Table(cnxObject.GetSPAll("MACRO_Select_All", ref m_adapterMethod));
		}
		public static void DeleteAll(ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
			// Deletes by table name on the connection and does not touch the stored adapter.
			cnxObject.DeleteAll(WsMacro_Table.TABLE_NAME);
		}
		public static WsMacro_Table GetEmptyTable(ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

			// Returns a table with no rows but the right columns, for inserting new links; its
			// adapter becomes the one Save uses.
			return new WsMacro_Table(cnxObject.GetEmptyDataTable("MACRO_Select_0", ref m_adapterMethod));
		}

        public static WsMacro_Table GetByWsId(int wsId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            // Passes wsId as the value of the procedure's WSMAC_ID argument.
            return new WsMacro_Table(cnxObject.GetSPById("WS_MACRO_SELECT_BY_WS_ID", "WSMAC_ID", wsId, ref m_adapterMethod));
        }
		/// <summary>
		/// Returns the company's workshops with their library name; the LEFT JOIN keeps workshops
		/// without a W_LIB row, with a null Nom_Workshop.
		/// </summary>
		public static WsMacro_Table GetByCpyId(int cpyId, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;

			SP_DataTable dt = null;

			string prqSql = "SELECT WS.WS_Id, " + Environment.NewLine;
			prqSql += "W_LIB.Nom_Workshop" + Environment.NewLine;
			prqSql += " FROM WS " + Environment.NewLine;
			prqSql += " LEFT JOIN W_LIB ON WS.Wslbr_Id = W_LIB.Wslbr_Id " + Environment.NewLine;
			prqSql += " WHERE WS.Cpy_Id = @CPY_ID";

            SqlCommand cmd = (SqlCommand)cnxObject.GetCommand(prqSql);
            cnxObject.AddIntParameter(cmd, "@CPY_ID", cpyId);
            // Fills dt through the ref argument and returns the adapter, which replaces the shared
            // one.
            m_adapterMethod = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

			return new WsMacro_Table(dt);
		}
		/// <summary>
		/// Lists every MCW1 record with Link 1 when WS_MACRO holds a row for it and wsId, else 0.
		/// Example: MCW1 ids 5 and 7 with one WS_MACRO row (MACF_ID 5, WS_ID 3) give Link 1 for 5
		/// and Link 0 for 7 when wsId is 3. The product joins are LEFT joins, so records without a
		/// product still appear.
		/// </summary>
		public static DataTable GetDeltaForWs(int wsId, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;

			SP_DataTable dt = null;

			string prqSql = "SELECT mc1.Mcw1_Id, mc1.pstprd_Id as Pstprd_Id, mc1.Prd_Id, pt.Prd_Cod, pstp.Prd_Cod as Pstprd_Cod" + Environment.NewLine;
			prqSql += ", CASE WHEN wm.WSMAC_ID IS NULL THEN 0 ELSE 1 END as Link" + Environment.NewLine;
			prqSql += ", mc1.Nom_Ressource as Design" + Environment.NewLine;
			prqSql += " FROM MCW1 mc1" + Environment.NewLine;
			prqSql += " left join WS_MACRO wm on wm.MACF_ID = mc1.MCW1_ID and wm.WS_ID = @WS_ID " + Environment.NewLine;
			prqSql += " left  JOIN PRD pt ON pt.Prd_Id = mc1.prd_id " + Environment.NewLine;
			prqSql += " left  join PRD pstp on pstp.PRD_ID= mc1.pstprd_Id " + Environment.NewLine;
			prqSql += " order by Prd_Cod, Pstprd_Cod ";

			SqlCommand cmd = (SqlCommand)cnxObject.GetCommand(prqSql);
			cnxObject.AddIntParameter(cmd, "@WS_ID", wsId);
			m_adapterMethod = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
			// The key pairs Mcw1_Id with Link; two WS_MACRO rows with the same MACF_ID and WS_ID
			// would produce duplicate pairs, and setting the key would then throw.
			dt.PrimaryKey = new DataColumn[] { dt.Columns["Mcw1_Id"], dt.Columns["Link"] };

			return dt;
		}

        /// <summary>
        /// One row per macro and linked workshop of the company, with Link holding that WS_Id. A
        /// macro with no link in the company gets one row with Link 0.
        /// </summary>
        public static DataTable GetMcw1ByDefault(int cpyId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable dt = null;

            string prqSql = "SELECT mc1.Mcw1_Id, pt.Prd_Cod, pstp.Prd_Cod as Pstprd_Cod" + Environment.NewLine;
            // Records with no link in the company come out of the subquery with a null Link, which
            // becomes 0 here.
            prqSql += ",ISNULL(wmc1.Link, 0) as Link" + Environment.NewLine;
            prqSql += ",mc1.Nom_Ressource as Design" + Environment.NewLine;
            prqSql += " FROM MCW1 MC1" + Environment.NewLine;
            prqSql += " left  JOIN PRD pt ON pt.Prd_Id = mc1.prd_id " + Environment.NewLine;
            prqSql += " left  JOIN PRD as pstp on pstp.PRD_ID= mc1.pstprd_Id " + Environment.NewLine;
            // The inner subquery left-joins every MCW1 row to its company links, so the INNER JOIN
            // back to MC1 keeps each record at least once. Example: record 5 linked to workshops 3
            // and 4 yields rows (5, 3) and (5, 4).
            prqSql += " INNER JOIN (select mc.mcw1_id, mc1Wsid.Link " + Environment.NewLine;
            // No newline follows here, but each next fragment begins with a space, so the SQL
            // tokens stay apart.
            prqSql += " FROM MCW1 MC";
            prqSql += " left  JOIN ";
            prqSql += " (select  wsm.MACF_ID, WS.WS_Id as Link" + Environment.NewLine;
            prqSql += " from WS_MACRO WSM" + Environment.NewLine;
            prqSql += " INNER JOIN WS ON wsm.WS_ID = ws.WS_ID" + Environment.NewLine;
            prqSql += " where WS.Cpy_Id = @CPY_ID) AS mc1Wsid ON MC.MCW1_ID = mc1Wsid.MACF_ID) as wmc1 ON MC1.mcw1_id = wmc1.mcw1_id";

            SqlCommand cmd = (SqlCommand)cnxObject.GetCommand(prqSql);
            cnxObject.AddIntParameter(cmd, "@CPY_ID", cpyId);
            m_adapterMethod = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
            dt.PrimaryKey = new DataColumn[] { dt.Columns["Mcw1_Id"], dt.Columns["Link"] };

            return dt;
        }

        /// <summary>
        /// Wraps the MACRO rows loaded by GetMacroTechnologies; Find needs the name and
        /// profile-category primary key that method sets.
        /// </summary>
        private sealed class MacroTechnologyList : IMacroTechnologiesList, IEnumerable<ValvoNia.Cad.Macro.IMacroInfo>
        {
            private DataTable dataTable;

            public int Count { get { return this.dataTable.Rows.Count; } }

            public MacroTechnologyList(DataTable dt)
            {
                if (dt == null)
                {
                    throw new ArgumentNullException("dt");
                }

                this.dataTable = dt;
            }

            public IMacroTechnologies Find(string macroName, string profileCategory)
            {
                // IsNullOrWhiteSpace already covers null and empty, so any blank name is rejected.
                if (string.IsNullOrEmpty(macroName) || string.IsNullOrWhiteSpace(macroName))
                {
                    throw new ArgumentNullException("macroName");
                }
                // Key values go in key-column order, name then category, and are matched against
                // the stored values, which ConvertRecord trims only in the items it builds.
                SP_DataRow dataRow = (SP_DataRow)this.dataTable.Rows.Find(new object[] { macroName, profileCategory });
                if (dataRow != null)
                {
                    // The first Find for a row stores its item in the row's metadata, so later
                    // Finds for the same key return that same instance.
                    if (dataRow.HaveMetaData("WsMacroFactoryTechnologyCacheItem"))
                    {
                        return (MacroTechnologyItem)dataRow.GetMetaData("WsMacroFactoryTechnologyCacheItem");
                    }

                    MacroTechnologyItem item = ConvertRecord(dataRow);
                    dataRow.SetMetaData("WsMacroFactoryTechnologyCacheItem", item);
                    return item;
                }
                else
                {
                    return null;
                }
            }

            /// <summary>
            /// Enumeration builds a new item for each row on every pass and neither reads nor fills
            /// the Find cache.
            /// </summary>
            IEnumerator<ValvoNia.Cad.Macro.IMacroInfo> IEnumerable<ValvoNia.Cad.Macro.IMacroInfo>.GetEnumerator()
            {
                return this.dataTable.AsEnumerable().Select(row => ConvertRecord(row)).GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.dataTable.AsEnumerable().Select(row => ConvertRecord(row)).GetEnumerator();
            }

            private static MacroTechnologyItem ConvertRecord(System.Data.DataRow row)
            {
                string macroName = row["Macro_Name"].ToString().Trim();
                string profileCategory = row["Macro_Profile_Cat"].ToString().Trim();
                // The oxycutting flag is read from the Macro_Is_Hydroabrasif column.
                bool oxycuttingEnabled = row["Macro_Is_Hydroabrasif"].ToBoolean(false);
                bool plasmaEnabled = row["Macro_Is_Plasma"].ToBoolean(false);
                bool millingEnabled = row["Macro_Is_Milling"].ToBoolean(false);

                PartMacroInfoProcess? defaultProcess;
                defaultProcess = null;
                // Macro_Process comes from the LEFT JOIN alias; values 1, 2 and 3 map to a
                // process, and any other value, including the 0 fallback, leaves the default null.
                int process = row["Macro_Process"].ToInt32(0);
                if (process == 1)
                    defaultProcess = PartMacroInfoProcess.Oxycutting;
                else if (process == 2)
                    defaultProcess = PartMacroInfoProcess.Plasma;
                else if (process == 3)
                    defaultProcess = PartMacroInfoProcess.Milling;

                // The delta flag is read from the row's WS_MACRO column.
                bool delta = row["WS_MACRO"].ToBoolean(false);

                return new MacroTechnologyItem(macroName, profileCategory, millingEnabled, oxycuttingEnabled, plasmaEnabled, defaultProcess, delta);
            }
        }

        /// <summary>
        /// Holds one macro row's values, all set once in the constructor.
        /// </summary>
        private sealed class MacroTechnologyItem : IMacroTechnologies, Core.Cad.Macro.IMacroInfo
        {
            string Core.Cad.Macro.IMacroInfo.Name
            {
                get
                {
                    return this.macro_name;
                }
            }

            string Core.Cad.Macro.IMacroInfo.ProfileCategory
            {
                get
                {
                    return this.profileCategory;
                }
            }
            public bool MillingEnabled { get; private set; }

            public bool OxycuttingEnabled { get; private set; }

            public bool PlasmaEnabled { get; private set; }

            public PartMacroInfoProcess? Default { get; private set; }

            /// <summary>
            /// Lists enabled processes in a fixed order: Plasma, Oxycutting, Milling; with no flag
            /// set the array is empty.
            /// </summary>
            PartMacroInfoProcess[] Core.Cad.Macro.IMacroInfo.Processes
            {
                get
                {
                    List<PartMacroInfoProcess> procsList = new List<PartMacroInfoProcess>();
                    if (this.PlasmaEnabled)
                    {
                        procsList.Add(PartMacroInfoProcess.Plasma);
                    }
                    if (this.OxycuttingEnabled)
                    {
                        procsList.Add(PartMacroInfoProcess.Oxycutting);
                    }
                    if (this.MillingEnabled)
                    {
                        procsList.Add(PartMacroInfoProcess.Milling);
                    }
                    return procsList.ToArray();
                }
            }

            /// <summary>
            /// A missing default yields Oxycutting even when OxycuttingEnabled is false; for
            /// example Macro_Process 0 gives Default null, so this returns Oxycutting.
            /// </summary>
            PartMacroInfoProcess Core.Cad.Macro.IMacroInfo.DefaultProcess
            {
                get
                {
                    if (this.Default.HasValue == false)
                    {
                        return PartMacroInfoProcess.Oxycutting;
                    }
                    return this.Default.Value;
                }
            }
            bool Core.Cad.Macro.IMacroInfo.Delta
            {
                get
                {
                    return this.delta;
                }
            }

            public MacroTechnologyItem(string macroName, string profileCategory, bool millingEnabled, bool oxycuttingEnabled, bool plasmaEnabled, PartMacroInfoProcess? defaultValue, bool delta)
            {
                this.macro_name = macroName;
                this.profileCategory = profileCategory;
                this.OxycuttingEnabled = oxycuttingEnabled;
                this.MillingEnabled = millingEnabled;
                this.PlasmaEnabled = plasmaEnabled;
                this.Default = defaultValue;
                this.delta = delta;
            }

            private string macro_name;
            private string profileCategory;
            private bool delta;
        }

		/// <summary>
		/// Loads the company's MACRO rows with their default process id; the LEFT JOIN keeps macros
		/// that have no default row.
		/// </summary>
		public static IMacroTechnologiesList GetMacroTechnologies(int cpyId, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
			SP_DataTable table = null;

			string prqSql = "SELECT dbo.MACRO.*, DefaultMacroProcess.DefaultMacroProcessId as Macro_Process" + Environment.NewLine;
			prqSql += " FROM dbo.MACRO " + Environment.NewLine;
			prqSql += " LEFT JOIN Jalvavel.Application.General.DefaultMacroProcess ON DefaultMacroProcess.Macro_Id = MACRO.Macro_Id " + Environment.NewLine;
			prqSql += " WHERE Cpy_Id = @CPY_ID";

			SqlCommand cmd = (SqlCommand)cnxObject.GetCommand(prqSql);
			cnxObject.AddIntParameter(cmd, "@CPY_ID", cpyId);
			m_adapterMethod = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
			// Required for Find; two rows with the same name and category, such as a macro with
			// two default-process rows, would make this assignment throw.
			table.PrimaryKey = new DataColumn[] { table.Columns["Macro_Name"], table.Columns["Macro_Profile_Cat"] };

			return new WsMacro_Factory.MacroTechnologyList(table);
		}

		public static bool ContainsRecords(ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;

			SP_DataTable dt = null;

			// EXISTS always gives exactly one row with a bit column, so the empty check below only
			// trips if the query itself returns nothing.
			string prqSql = "SELECT CASE WHEN EXISTS(select top 1 * from [dbo].[WS_MACRO]) THEN CAST(1 AS BIT) ELSE CAST(0 AS BIT) END AS HaveRecords" + Environment.NewLine;
			
			SqlCommand cmd = (SqlCommand)cnxObject.GetCommand(prqSql);
			m_adapterMethod = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

			if (dt.Rows.Count == 0)
				throw new Exception("Cannot execute request");
			return dt.Rows[0]["HaveRecords"].ToBoolean(false);
		}

		/// <summary>
		/// Writes tbl through the adapter from the latest factory query. For example, GetByWsId
		/// followed by GetDeltaForWs and then Save sends the table through GetDeltaForWs's adapter.
		/// </summary>
		public static void Save(WsMacro_Table tbl, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			cnxObject.SaveTable(m_adapterMethod, tbl);
		}
	}

	#endregion
}
