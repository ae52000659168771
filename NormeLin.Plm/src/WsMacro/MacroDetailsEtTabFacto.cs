/*
 * Maps the MACRO_DETAILS table to typed table and row classes, and loads, saves and bulk-updates
 * it through a connection object. Each loader in MacroDetails_Factory either builds or reads a SQL
 * command, stores the data adapter it gets in the shared static field, and wraps the returned
 * SP_DataTable in a MacroDetails_Table. Saving a table, directly or through the table's
 * GoFactorySave override, hands that shared adapter back to the connection, so it saves with
 * whichever load ran last. ResetMacroDetailsRows runs a multi-statement batch that fills missing
 * macro detail links on FICHE_WARE rows, and it and GetByWsmacdIds both require a SQL Server
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.WsMacro
{
    /// <summary>Table of MACRO_DETAILS</summary>
    public class MacroDetails_Table : Table<MacroDetails_Row>
    {
        /// <summary>Table name in Sql. </summary>
        public const string TABLE_NAME = "MACRO_DETAILS";

        /// <summary>Column m.id, [int], NOT NULL, PK</summary>
        public const string MACD_ID = "MACD_ID";
        /// <summary>Column macf.id, [int], NOT NULL</summary>
        public const string MACF_ID = "MACF_ID";
        /// <summary>Column wsmacd id default, [int], NULL</summary>
        public const string WSMACD_ID_DEFAULT = "WSMACD_ID_DEFAULT";
        /// <summary>Column macd cat, [int], NULL</summary>
        public const string MACD_CAT = "MACD_CAT";
        /// <summary>Column macd ver, [int], NOT NULL</summary>
        public const string MACD_VER = "MACD_VER";

        /// <summary>Constructor</summary>
        public MacroDetails_Table(SP_DataTable dt) : base(dt) { AllowNew = true; }
        /// <summary>Constructor</summary>
        public MacroDetails_Table() { AllowNew = true; }
        /// <summary>
        /// Declares the layout: the display name, the listed columns, MACD_ID as both the id field
        /// and the key, then the standard columns.
        /// </summary>
        override protected void SetDescription()
        {
            nomTable = "Details des macros";
            CreateColumn(MACD_ID, MACF_ID, WSMACD_ID_DEFAULT, MACD_CAT);
            sChampId = MACD_ID;
            CreateStandardColumn(true, true, true, true);//Cat,Ver,User,Date
            CreateKey(MACD_ID);
        }
        /// <summary>Save the table in the Sql Server</summary>
        override protected void GoFactorySave() { MacroDetails_Factory.Save(this);  }
    } // end of class MacroDetails_Table
    /// <summary>Static class to get from the Sql the Plm Table [MACRO_DETAILS]</summary>
    public static class MacroDetails_Factory
    {

        /// <summary>
        /// Shared by every loader and by Save: each load or GetEmptyTable call overwrites it, and
        /// Save passes its current value to SaveTable.
        /// </summary>
        static DbDataAdapter dataAdapter;

        /// <summary>Download the data from Sql to the BL</summary>
        public static MacroDetails_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to the main PLM connection; every method here does the
            // same except GetEmptyTable, which always uses it.
            if (cnxObject == null) { cnxObject = ConnexionManager.PlmMain; }
            // The adapter returned through the out parameter is kept in the shared field so a
            // later Save can write changes back.
            SP_DataTable dt = cnxObject.GetSPAll(MacroDetails_Table.TABLE_NAME, out dataAdapter);
            return new MacroDetails_Table(dt);
        }

        /// <summary>Get a MacroDetails_Table of rows with the specified ints</summary>
        public static MacroDetails_Table GetByWsmacdIds(HashSet<int> wsmacdIds, ConnectionFlavorBase cnxObject = null)
        {
            // A null set is rejected before any connection is touched; an empty set is passed on
            // unchanged.
            if(wsmacdIds == null) { throw new ArgumentNullException("wsmacdId"); }
            if (cnxObject == null) { cnxObject = ConnexionManager.PlmMain; }
            SP_DataTable sqlTable = null;
            // The statement reads the @IDS list added by AddIdListParameter, so the command is
            // only usable on a MsSql connection.
            string sCommand = "SELECT * FROM MACRO_DETAILS WHERE MACD_ID IN (SELECT ID FROM @IDS)";
            // The command is created first and the connection type is checked only afterwards; a
            // connection that is not a ConnectionMsSql throws ArgumentException and the command
            // never runs.
            DbCommand cmd = cnxObject.GetCommand(sCommand);
            ConnectionMsSql myMsCnx = cnxObject as ConnectionMsSql;

            if (myMsCnx != null)
            {
                // Binds the id set to @IDS, the list the IN subquery selects from.
                myMsCnx.AddIdListParameter(cmd, wsmacdIds, "@IDS");
            }
            else
            {
                throw new ArgumentException("this function is not available in this type of connexion. please log to sql server");
            }

            // Fills the table and replaces the shared adapter with one tied to this query.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out sqlTable);
            return new MacroDetails_Table(sqlTable);
        }
        /// <summary>Get a MacroDetails_Table of rows with the specified copany</summary>
        public static MacroDetails_Table GetByCpyId(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) { cnxObject = ConnexionManager.PlmMain; }
            SP_DataTable sqlTable = null;
            // The inner join adds MACDAT columns to the result and returns one MACRO_DETAILS row
            // per matching MACDAT row, so a detail linked several times to the company appears
            // several times.
            string sCommand = "SELECT * FROM MACRO_DETAILS INNER JOIN MACDAT ON MACRO_DETAILS.MACD_ID = MACDAT.MACD_ID WHERE CPY_ID=@CPY_ID";
            DbCommand cmd = cnxObject.GetCommand(sCommand);
            // The company id is bound as an int parameter rather than written into the SQL text.
            cnxObject.AddIntParameter(cmd, "@CPY_ID", cpyId);            
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out sqlTable);
            return new MacroDetails_Table(sqlTable);
        }

        /// <summary>Get an empty type table </summary>
        public static MacroDetails_Table GetEmptyTable()
        {
            // Ignores any caller connection and always reads through the main connection; the
            // adapter it returns also replaces the shared one.
            SP_DataTable dt = ConnexionManager.PlmMain.GetEmptyDataTable(MacroDetails_Table.TABLE_NAME, out dataAdapter);
            return new MacroDetails_Table(dt);
        }

        /// <summary>Save data from the BL to the Sql</summary>
        public static void Save(MacroDetails_Table tbl, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) { cnxObject = ConnexionManager.PlmMain; }
            // Writes with the adapter from the most recent load or GetEmptyTable call, which is
            // not necessarily the one that produced tbl.
            cnxObject.SaveTable(dataAdapter, tbl);
        }

        ///<summary>Reset the macro details of the work sheets, optionally for one workshop, for the given technologies</summary>
        public static int ResetMacroDetailsRows(int wsId, MacroTechnology[] macroTechnologies, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) { cnxObject = ConnexionManager.PlmMain; }
            HashSet<int> technoIds = new HashSet<int>();
            // Casting each enum value to int into a HashSet removes duplicates, so two identical
            // technologies become one id; a null array makes the LINQ Select throw.
            technoIds.UnionWith(macroTechnologies.Select(macroTech => (int)macroTech));

            string sCommand = "";
            // The batch first stores in #macd_id_tt, for each macro family, its highest MACD_ID: a
            // family with details 12 and 15 yields 15, and a family with no details yields NULL
            // and is dropped by the IS NOT NULL filter.
            sCommand = sCommand + "SELECT MACD_ID INTO #macd_id_tt " + Environment.NewLine;
            sCommand = sCommand + "FROM(SELECT (SELECT TOP 1 MACD_ID FROM MACRO_DETAILS AS MACD WHERE MACD.MACF_ID = MACF.MACF_ID ORDER BY MACD_ID DESC) AS MACD_ID " + Environment.NewLine;
            sCommand = sCommand + "FROM MACRO_FAMILY AS MACF) AS MACD " + Environment.NewLine;
            sCommand = sCommand + "WHERE MACD_ID IS NOT NULL " + Environment.NewLine;
            // Each FICHE_WARE row of such a family whose MACD_ID is still NULL then gets that
            // latest id, provided one of its FIWAD rows points to a workshop whose technology is
            // in @TECHNO_IDS; rows that already have a MACD_ID are left alone.
            sCommand = sCommand + "UPDATE FIWA SET MACD_ID = temp.MACD_ID " + Environment.NewLine;
            sCommand = sCommand + "FROM #macd_id_tt AS temp INNER JOIN MACRO_DETAILS AS MACD ON MACD.MACD_ID = temp.MACD_ID " + Environment.NewLine;
            sCommand = sCommand + "INNER JOIN FICHE_WARE AS FIWA ON FIWA.MACF_ID = MACD.MACF_ID " + Environment.NewLine;
            sCommand = sCommand + "INNER JOIN FIWAD ON FIWAD.FIWA_ID = FIWA.FIWA_ID " + Environment.NewLine;
            // A wsId of zero or less means every workshop; a positive value adds a condition to
            // the FIWAD join. No line break is appended, so the next fragment follows on the same
            // line.
            if (wsId > 0)
            {
                sCommand += "AND FIWAD.WS_ID = @WS_ID ";
            }
            sCommand = sCommand + "INNER JOIN WORKSHOP ON WORKSHOP.WS_ID = FIWAD.WS_ID " + Environment.NewLine;
            sCommand = sCommand + "WHERE FIWA.MACD_ID IS NULL " + Environment.NewLine;
            sCommand += Environment.NewLine;
            sCommand = sCommand + "AND WORKSHOP.TECHNO_ID IN (SELECT ID FROM @TECHNO_IDS) " + Environment.NewLine;
            // The temporary table is dropped in the same batch so that a later call on the same
            // session can create it again with SELECT INTO.
            sCommand = sCommand + "DROP TABLE #macd_id_tt " + Environment.NewLine;

            DbCommand cmd = cnxObject.GetCommand(sCommand);
            // @WS_ID is bound only when the text refers to it, matching the condition above.
            if (wsId > 0)
            {
                cnxObject.AddIntParameter(cmd, "@WS_ID", wsId);
            }
            // Unlike GetByWsmacdIds, any ConnectionMsSqlBase is accepted here; other connections
            // throw ArgumentOutOfRangeException after the command is built and before it runs.
            ConnectionMsSqlBase myMsCnx = cnxObject as ConnectionMsSqlBase;
            if (myMsCnx != null)
            {
                myMsCnx.AddIdListParameter(cmd, technoIds, "@TECHNO_IDS");
            }
            else
            {
                throw new ArgumentOutOfRangeException("this function is only available with a sql server connexion");
            }
            // Returns the row count that ExecuteNonQuery reports for the whole batch.
            return cmd.ExecuteNonQuery();
        }

        ///<summary>Renvoie la query string de la requete reset macro details</summary>
        public static string GetResetMacroDetailsQueryString()
        {
            // Builds a variant of the reset text without running it: it joins MACRO_FAMILY
            // explicitly, selects workshops by a fixed technology name filter instead of
            // parameters, and does not drop #macd_id_tt. Starting from null works because
            // concatenating null with a string yields the string.
            string queryString = null;
            queryString = queryString + "SELECT MACD_ID INTO #macd_id_tt "+ Environment.NewLine;
            queryString = queryString + "FROM(SELECT (SELECT TOP 1 MACD_ID FROM MACRO_DETAILS AS MACD WHERE MACD.MACF_ID = MACF.MACF_ID ORDER BY MACD_ID DESC) AS MACD_ID " + Environment.NewLine;
            queryString = queryString + "FROM MACRO_FAMILY AS MACF) AS MACD " + Environment.NewLine;
            queryString = queryString + "WHERE MACD_ID IS NOT NULL " + Environment.NewLine;
            queryString = queryString + "UPDATE FIWA SET MACD_ID = temp.MACD_ID " + Environment.NewLine;
            queryString = queryString + "FROM #macd_id_tt AS temp INNER JOIN MACRO_DETAILS AS MACD  ON MACD.MACD_ID  = temp.MACD_ID  " + Environment.NewLine;
            queryString = queryString + "INNER JOIN MACRO_FAMILY AS MACF ON MACF.MACF_ID = MACD.MACF_ID " + Environment.NewLine;
            queryString = queryString + "INNER JOIN FICHE_WARE AS FIWA    ON FIWA.MACF_ID = MACF.MACF_ID " + Environment.NewLine;
            queryString = queryString + "INNER JOIN FIWAD                 ON FIWAD.FIWA_ID = FIWA.FIWA_ID  " + Environment.NewLine;
            queryString = queryString + "INNER JOIN WORKSHOP              ON WORKSHOP.WS_ID = FIWAD.WS_ID " + Environment.NewLine;
            queryString = queryString + "INNER JOIN MACRO_TECHNOLOGY      on SECHEMA_NAME = 'CRD-Macro' and TECHNO_NAME like '%CHALUMEAU%' AND WORKSHOP.TECHNO_ID = MACRO_TECHNOLOGY.TECHNO_ID  " + Environment.NewLine;
            queryString = queryString + "WHERE FIWA.MACD_ID IS NULL " + Environment.NewLine;
            return queryString;
        }

    } // class MacroDetails_Factory

    /// <summary>Row of the Table</summary>
    public class MacroDetails_Row : Row
    {
        /// <summary>Column m.id, [int], NOT NULL, PK</summary>
        public object MACD_ID { get { return this[MacroDetails_Table.MACD_ID]; } }
        /// <summary>Column macf.id, [int], NOT NULL</summary>
        public object MACF_ID
        {
            // Each property reads and writes through the base Row indexer keyed by the table's
            // column-name constants, so those constant values must match the SQL column names;
            // MACD_ID alone has no setter.
            get { return this[MacroDetails_Table.MACF_ID]; }
            set { this[MacroDetails_Table.MACF_ID] = value; }
        }
        /// <summary>Column wsmacd id default, [int], NULL</summary>
        public object WSMACD_ID_DEFAULT
        {
            get { return this[MacroDetails_Table.WSMACD_ID_DEFAULT]; }
            set { this[MacroDetails_Table.WSMACD_ID_DEFAULT] = value; }
        }
        /// <summary>Column macd cat, [int], NULL</summary>
        public object MACD_CAT
        {
            get { return this[MacroDetails_Table.MACD_CAT]; }
            set { this[MacroDetails_Table.MACD_CAT] = value; }
        }
        /// <summary>Column macd ver, [int], NOT NULL</summary>
        public object MACD_VER
        {
            get { return this[MacroDetails_Table.MACD_VER]; }
            set { this[MacroDetails_Table.MACD_VER] = value; }
        }
        /// <summary>Constructor from a DataRow</summary>
        public MacroDetails_Row(DataRow dtRow) : base(dtRow) { }
        /// <summary>Constructor from a DataTable</summary>
        public MacroDetails_Row(DataTable dt) : base(dt) { }
    } // end of class MacroDetails_Row
}
