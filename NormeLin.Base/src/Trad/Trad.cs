/*
 * Reads and writes translation entries in SP_TRAD (or TRADUCTION in debug mode), either as
 * Trad_Table sets for editing or as forward-only readers and in-memory dictionaries for lookups.
 * All table loaders share one static data adapter: GetAll passes it by ref and the others assign
 * it. Save writes through whichever adapter was set last, so a table should be saved before
 * another loader runs. Most reader queries keep, for each key, only the rows whose greatest
 * TRAD_LANG_n value equals the maximum for that key, then filter by language or message flag.
 * InitDicoTblCol and ChargeDictionnaireTrad fill shared Variables dictionaries from those readers,
 * and Trad_Row exposes the SP_TRAD columns by name.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using System;
using System.Data;
using System.Data.Common;
using static ValvoNia.Base.Traduction;

namespace NormeLin.Base.Trad
{
    public static class Trad_Factory
    {
        /// <summary>
        /// Holds the adapter of the most recent load and is the only adapter Save uses, so a
        /// Trad_Table must be saved before another loader replaces it.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// Runs the stored procedure on PlmMain and passes the shared adapter by ref so the
        /// procedure call can set it.
        /// </summary>
        public static Trad_Table GetAll()
        {
            return new Trad_Table(ConnexionManager.PlmMain.GetSPAll("spSP_SelectAll_SP_TRAD", ref dataAdapter));
        }
        /// <summary>
        /// Loads the rows for one language and key. AddWord uses it to get a table bound to an
        /// adapter that can save the new rows.
        /// </summary>
        public static Trad_Table GetTradLangCle(int iLangue, string sCle)
        {
            DbCommand command = null; SP_DataTable table = null;
            command = ConnexionManager.PlmMain.GetCommand("spSP_SelectTradLangueCle");
            ConnexionManager.PlmMain.AddParameter(command, "pTRAD_LANG", DbType.Int32, iLangue);
            ConnexionManager.PlmMain.AddParameter(command, "pTRAD_CLE", DbType.String, sCle);

            // Replacing the shared adapter here is what makes a later Save target this result set.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);
            return new Trad_Table(table);
        }
        /// <summary>
        /// Same flow as GetTradLangCle, filtered on language only.
        /// </summary>
        public static Trad_Table GetTradLang(int iLangue)
        {
            DbCommand command = null; SP_DataTable table = null;
            command = ConnexionManager.PlmMain.GetCommand("spSP_SelectTradLangue");

            ConnexionManager.PlmMain.AddParameter(command, "pTRAD_LANG", DbType.Int32, iLangue);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);
            return new Trad_Table(table);
        }
        /// <summary>
        /// Uses plain SQL instead of a stored procedure, on ConnexionManager.Default unless a
        /// connection is given. Rows sort by TRAD_CLE_FE first, so keys sharing that value come
        /// together.
        /// </summary>
        public static Trad_Table GetAllOrderByKeyLang(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            DbCommand command = null; SP_DataTable table = null;
            string s = "";
            s += "SELECT TRAD_CLE,  TRAD_CLE_FE,   T.TRAD_LANG_0, T.TRAD_LANG_1, T.TRAD_LANG_2, T.TRAD_LANG_3, T.TRAD_LANG_4,  T.TRAD_LANG_5,  T.TRAD_LANG_6 ,   T.TRAD_LANG_7 ,  T.TRAD_LANG_8 ,  T.TRAD_LANG_9 ,  T.TRAD_LANG_10 ,  T.TRAD_LANG_11 ,  T.TRAD_LANG_12 ,T.TRAD_LANG_13,  T.TRAD_LANG_14 ,  T.TRAD_LANG_15 , T.TRAD_MOBILE " + Environment.NewLine;
            s += "FROM SP_TRAD AS t " + Environment.NewLine;
            s += " ORDER By TRAD_CLE_FE , TRAD_CLE " + Environment.NewLine;
            command = cnxObject.GetCommand(s);
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, ref table);
            return new Trad_Table(table);
        }
        /// <summary>
        /// Falls back to the key itself when no row matches or the message is empty. Example: key
        /// "OK" with TRAD_MESS "  Valider " returns "Valider", and with no row it returns "OK". A
        /// whitespace-only message passes the length test and comes back empty after Trim.
        /// </summary>
        public static string GetStringTradLangCle(Langue iLangue, string sCle, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            string s = sCle;
            // perso true selects the Sp_TRAD spelling of the table name inside drTradMotForLangue.
            var dr = drTradMotForLangue(sCle, iLangue, true, cnxObject);
            try
            {
                if (dr.Read() && dr["TRAD_MESS"].ToString().Length > 0)
                    s = dr["TRAD_MESS"].ToString().Trim();
            }
            finally
            {
                // The reader keeps a command open on the connection, so it is closed even when
                // Read or the indexer throws.
                dr.Close();
            }
            return s;
        }
        /// <summary>
        /// Maps each table and column pair to its translation keys. The dictionary is rebuilt from
        /// scratch, so entries from an earlier call never remain.
        /// </summary>
        public static void InitDicoTblCol()
        {
            Variables.DicoTblCol = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
            using (var dr = dtTradColonneTable())
            {
                while (dr.Read())
                {
                    // Both names are trimmed before ToUpperForTrad, so padded values land on the
                    // same key. Example: "Article" and "Nom" give ToUpperForTrad("Article") + "_"
                    // + ToUpperForTrad("Nom").
                    string key = ToUpperForTrad(dr["TABLE_NAME"].ToString().Trim()) + "_" + ToUpperForTrad(dr["COLUMN_NAME"].ToString().Trim());
                    System.Collections.Generic.List<string> cols = null;
                    // Several keys can share one table and column, so they accumulate in one list
                    // instead of overwriting each other.
                    if (Variables.DicoTblCol.ContainsKey(key))
                        cols = Variables.DicoTblCol[key];
                    else
                    {
                        cols = new System.Collections.Generic.List<string>();
                        Variables.DicoTblCol.Add(key, cols);
                    }

                    cols.Add(dr["TRAD_CLE"].ToString());
                }
                dr.Close();
            }
        }
        /// <summary>
        /// Retourne un DataReader des traductions pour une langue.
        /// </summary>
        /// <param name="iLangue">L'Id de la langue.</param>
        /// <returns>L'instance <see cref="DbDataReader"/> .</returns>
        public static DbDataReader drTradCleTradMessForLangue(int iLangue, bool onlyForMobileApp = false, ConnectionFlavorBase cnxObject = null)
        {
            // Uses Default when no connection is given, unlike the PlmMain default of
            // drTradMotForLangue. The caller owns the returned reader and must close it.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            var requete = "";
            // Normal mode reads SP_TRAD and debug mode reads TRADUCTION; the two queries are
            // otherwise built the same way.
            if (Variables.IsModeDebug == false)
            {
                requete += "SELECT TRAD.TRAD_CLE, TRAD.TRAD_MESS " + Environment.NewLine;
                requete += @"FROM     SP_TRAD AS TRAD INNER JOIN" + Environment.NewLine;
                // For each TRAD_CLE, the subquery finds the largest value in any of the 16
                // TRAD_LANG_n columns across all that key's rows.
                requete += @"(SELECT TRAD_CLE, MAX(GREATEST(TRAD_LANG_0, TRAD_LANG_1, TRAD_LANG_2, TRAD_LANG_3, TRAD_LANG_4, TRAD_LANG_5, TRAD_LANG_6, TRAD_LANG_7, TRAD_LANG_8,TRAD_LANG_9,TRAD_LANG_10 ,TRAD_LANG_11 ,TRAD_LANG_12,TRAD_LANG_13,TRAD_LANG_14 ,TRAD_LANG_15 )) AS NewId1" + Environment.NewLine;
                requete += @"FROM     SP_TRAD AS t " + Environment.NewLine;
                requete += @"GROUP BY TRAD_CLE) AS MaxVersion " + Environment.NewLine;
                // The join keeps only rows whose own GREATEST equals that maximum. Example: a key
                // with rows whose greatest values are 3 and 5 yields only the row with 5, while
                // two rows tied at 5 both come back.
                requete += @"ON GREATEST(TRAD.TRAD_LANG_0, TRAD.TRAD_LANG_1, TRAD.TRAD_LANG_2, TRAD.TRAD_LANG_3, TRAD.TRAD_LANG_4, TRAD.TRAD_LANG_5, TRAD.TRAD_LANG_6,TRAD_LANG_7 , TRAD.TRAD_LANG_8    ,TRAD_LANG_9    ,TRAD_LANG_10   ,TRAD_LANG_11   ,TRAD_LANG_12   ,TRAD_LANG_13,  TRAD_LANG_14,TRAD_LANG_15) = MaxVersion.NewId1 AND TRAD.TRAD_CLE = MaxVersion.TRAD_CLE " + Environment.NewLine;
                // The mobile filter is appended to the ON condition, so it must come before WHERE
                // and narrows the join.
                if (onlyForMobileApp)
                    requete += @"AND TRAD.TRAD_MOBILE = 1 " + Environment.NewLine;
                // Only rows flagged 1 are returned. Rows created by AddWord or SetDefaultValue
                // carry 0 and are left out.
                requete += @"WHERE  (TRAD_BOO_MESS = 1) " + Environment.NewLine;
                requete += @"ORDER BY TRAD_CLE " + Environment.NewLine;
            }
            else
            {
                requete += @"SELECT TRAD.TRAD_CLE, TRAD.TRAD_MESS " + Environment.NewLine;
                requete += @"FROM     TRADUCTION AS TRAD INNER JOIN" + Environment.NewLine;
                requete += @"(SELECT TRAD_CLE, MAX(GREATEST(TRAD_LANG_0, TRAD_LANG_1, TRAD_LANG_2, TRAD_LANG_3, TRAD_LANG_4, TRAD_LANG_5, TRAD_LANG_6, TRAD_LANG_7, TRAD_LANG_8,TRAD_LANG_9,TRAD_LANG_10 ,TRAD_LANG_11 ,TRAD_LANG_12,TRAD_LANG_13,TRAD_LANG_14 ,TRAD_LANG_15 )) AS NewId1" + Environment.NewLine;
                requete += @" FROM     TRADUCTION AS t " + Environment.NewLine;
                requete += @"GROUP BY TRAD_CLE) AS MaxVersion " + Environment.NewLine;
                requete += @" ON GREATEST(TRAD.TRAD_LANG_0, TRAD.TRAD_LANG_1, TRAD.TRAD_LANG_2, TRAD.TRAD_LANG_3, TRAD.TRAD_LANG_4, TRAD.TRAD_LANG_5, TRAD.TRAD_LANG_6,TRAD_LANG_7 , TRAD.TRAD_LANG_8    ,TRAD_LANG_9    ,TRAD_LANG_10   ,TRAD_LANG_11   ,TRAD_LANG_12   ,TRAD_LANG_13,  TRAD_LANG_14,TRAD_LANG_15) = MaxVersion.NewId1 AND TRAD.TRAD_CLE = MaxVersion.TRAD_CLE" + Environment.NewLine;
                if (onlyForMobileApp)
                    requete += @"AND TRAD.TRAD_MOBILE = 1 " + Environment.NewLine;
                requete += @"WHERE  (TRAD_BOO_MESS = 1)" + Environment.NewLine;
                requete += "ORDER BY TRAD_CLE" + Environment.NewLine;

            }
            var cmd = cnxObject.GetCommand(requete);
            cnxObject.AddParameter(cmd, "@iLangue", System.Data.DbType.Int32, iLangue);
            return cnxObject.GetReader(cmd);
        }

        /// <summary>
        /// Always reads TRADUCTION on PlmMain, whatever the debug mode, with the same max-per-key
        /// join. It returns every language column rather than TRAD_MESS, and the caller must close
        /// the reader.
        /// </summary>
        public static DbDataReader drAllTrad()
        {
            var requete = "SELECT TRAD.TRAD_CLE, TRAD.TRAD_LANG_0 , TRAD.TRAD_LANG_1  , TRAD.TRAD_LANG_2   , TRAD.TRAD_LANG_3 , TRAD.TRAD_LANG_4  , TRAD.TRAD_LANG_5, TRAD.TRAD_LANG_6 , TRAD.TRAD_LANG_7 , TRAD.TRAD_LANG_8 , TRAD.TRAD_LANG_9 , TRAD.TRAD_LANG_10 , TRAD.TRAD_LANG_11 , TRAD.TRAD_LANG_12 ,TRAD_LANG_13, TRAD_LANG_14,TRAD_LANG_15 " + Environment.NewLine;
            requete += @"FROM     TRADUCTION AS TRAD INNER JOIN" + Environment.NewLine;
            requete += @"(SELECT TRAD_CLE, MAX(GREATEST(TRAD_LANG_0, TRAD_LANG_1, TRAD_LANG_2, TRAD_LANG_3, TRAD_LANG_4, TRAD_LANG_5, TRAD_LANG_6, TRAD_LANG_7, TRAD_LANG_8,TRAD_LANG_9,TRAD_LANG_10 ,TRAD_LANG_11 ,TRAD_LANG_12, TRAD_LANG_13, TRAD_LANG_14,TRAD_LANG_15 )) AS NewId1" + Environment.NewLine;
            requete += @"FROM     TRADUCTION AS t " + Environment.NewLine;
            requete += @"GROUP BY TRAD_CLE) AS MaxVersion " + Environment.NewLine;
            requete += @"ON GREATEST(TRAD.TRAD_LANG_0, TRAD.TRAD_LANG_1, TRAD.TRAD_LANG_2, TRAD.TRAD_LANG_3, TRAD.TRAD_LANG_4, TRAD.TRAD_LANG_5, TRAD.TRAD_LANG_6,TRAD_LANG_7 , TRAD.TRAD_LANG_8    ,TRAD_LANG_9    ,TRAD_LANG_10,TRAD_LANG_11   ,TRAD_LANG_12  ,TRAD_LANG_13, TRAD_LANG_14, TRAD_LANG_15) = MaxVersion.NewId1 AND TRAD.TRAD_CLE = MaxVersion.TRAD_CLE";
            var cmd = ConnexionManager.PlmMain.GetCommand(requete);
            return ConnexionManager.PlmMain.GetReader(cmd);
        }

        /// <summary>
        /// Returns the raw rows on PlmMain; InitDicoTblCol consumes and closes this reader.
        /// </summary>
        public static DbDataReader dtTradColonneTable()
        {
            var requete = "SELECT TABLE_NAME, COLUMN_NAME, TRAD_CLE FROM SP_TRAD_COLONNE_TABLE ttc";
            var cmd = ConnexionManager.PlmMain.GetCommand(requete);
            return ConnexionManager.PlmMain.GetReader(cmd);
        }

        /// <summary>
        /// Retourne un DataReader des traductions pour une langue.
        /// </summary>
        /// <param name="langue">La langue.</param>
        /// <returns>L'instance <see cref="DbDataReader"/> .</returns>
        public static DbDataReader drTradMotForLangue(string lib, Langue langue, bool perso = false, ConnectionFlavorBase cnxObject = null)
        {
            // Applies the same max-per-key join, then narrows it to one key and one language,
            // binding the Langue value as its integer. The caller must close the reader.
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            string requete = "SELECT TRAD.TRAD_CLE, TRAD.TRAD_MESS " + Environment.NewLine;
            // perso changes only the spelling of the table name in the FROM clauses; the join
            // logic stays identical.
            if (!perso)
            {
                requete += @"FROM            SP_TRAD AS TRAD INNER JOIN" + Environment.NewLine;
            }
            else
            {
                requete += @"FROM            Sp_TRAD AS TRAD INNER JOIN" + Environment.NewLine;
            }
            requete += @"(SELECT TRAD_CLE, MAX(GREATEST(TRAD_LANG_0, TRAD_LANG_1, TRAD_LANG_2, TRAD_LANG_3, TRAD_LANG_4, TRAD_LANG_5, TRAD_LANG_6, TRAD_LANG_7, TRAD_LANG_8,TRAD_LANG_9,TRAD_LANG_10 ,TRAD_LANG_11 ,TRAD_LANG_12, TRAD_LANG_13, TRAD_LANG_14,TRAD_LANG_15 )) AS NewId1" + Environment.NewLine;
            if (!perso)
            {
                requete += "FROM SP_TRAD AS t" + Environment.NewLine;
            }
            else
            {
                requete += "FROM Sp_TRAD t" + Environment.NewLine;
            }
            requete += "GROUP BY TRAD_CLE) AS MaxVersion" + Environment.NewLine;
            if (!perso)
            {
                requete += " ON GREATEST(TRAD.TRAD_LANG_0, TRAD.TRAD_LANG_1, TRAD.TRAD_LANG_2, TRAD.TRAD_LANG_3, TRAD.TRAD_LANG_4, TRAD.TRAD_LANG_5, TRAD.TRAD_LANG_6,TRAD_LANG_7 , TRAD.TRAD_LANG_8    ,TRAD_LANG_9    ,TRAD_LANG_10   ,TRAD_LANG_11   ,TRAD_LANG_12   ,TRAD_LANG_13,  TRAD_LANG_14,TRAD_LANG_15) = MaxVersion.NewId1 AND TRAD.TRAD_CLE = MaxVersion.TRAD_CLE" + Environment.NewLine;
            }
            else
            {
                requete += @"ON GREATEST(TRAD.TRAD_LANG_0, TRAD.TRAD_LANG_1, TRAD.TRAD_LANG_2, TRAD.TRAD_LANG_3, TRAD.TRAD_LANG_4, TRAD.TRAD_LANG_5, TRAD.TRAD_LANG_6, TRAD.TRAD_LANG_7, TRAD.TRAD_LANG_8, TRAD.TRAD_LANG_9, TRAD.TRAD_LANG_10   ,TRAD_LANG_11  ,TRAD_LANG_12 , TRAD_LANG_13, TRAD_LANG_14,TRAD_LANG_15) = MaxVersion.NewId1 AND TRAD.TRAD_CLE = MaxVersion.TRAD_CLE" + Environment.NewLine;
            }
            // The key and language are bound as parameters below rather than concatenated into the
            // SQL.
            requete += "WHERE  (TRAD.TRAD_CLE = @pLIB) AND (TRAD.TRAD_LANG = @pLANG)" + Environment.NewLine;
            requete += "ORDER BY TRAD_CLE";
            var cmd = cnxObject.GetCommand(requete);
            cnxObject.AddParameter(cmd, "@pLIB", System.Data.DbType.String, lib);
            cnxObject.AddParameter(cmd, "@pLANG", System.Data.DbType.Int32, (int)langue);
            return cnxObject.GetReader(cmd);
        }
        public static void dtTradForAllLangue(bool bPerso, ref System.Data.DataTable dt)
        {
            string sSQL;
            string sLang = "";
            string sMess = "";
            string sTable = "";
            string sColonnes = "";

            if (bPerso)
            {
                sTable += "";
                sColonnes = "";
            }
            for (int i = 0; i < Constants.NbLangue; i++)
            {
                sLang = sLang + "" + i.ToString() + "" + i.ToString();
                if (i > 0)
                    sMess += "";
                sMess = sMess + "" + sColonnes + "" + sTable + "" + i.ToString() + "" + i.ToString();
                if (i > 0)
                    sMess = sMess + "" + i.ToString() + "";
            }
            sSQL = @"SELECT TRAD.TRAD_CLE," + sLang + "" + sMess + "";

            ConnexionManager.PlmMain.GetAdapter(sSQL).Fill(dt);
        }
        /// <summary>
        /// Removes every SP_TRAD row through the PlmMain helper.
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("SP_TRAD");
        }
        /// <summary>
        /// Any failure, including a null scalar or a connection error, yields 0, so 0 does not tell
        /// an empty table from an error.
        /// </summary>
        public static int NbEnregistrement()
        {
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand("SELECT COUNT(1) FROM SP_TRAD");
            try
            {
                return int.Parse(cmd.ExecuteScalar().ToString());
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// The keys are bound as a single list parameter for the IN clause. The return value is
        /// the count of updated rows, and any exception gives 0.
        /// </summary>
        public static int SetTradMobile(string[] feedbackMobileTrads)
        {
            // Only existing keys that appear in the list parameter gain the flag. Nothing here
            // resets the flag to 0 for keys left out.
            string s_SQL = "UPDATE SP_TRAD SET TRAD_MOBILE = 1 WHERE TRAD_CLE IN (SELECT * FROM @FeedbackMobileTrads)";
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(s_SQL);
            ConnexionManager.PlmMain.AddStringListParameter(cmd, "@FeedbackMobileTrads", feedbackMobileTrads);

            try
            {
                return cmd.ExecuteNonQuery();
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Persists inserts and updates in tblTrad through the shared adapter, so tblTrad must come
        /// from the latest loader call.
        /// </summary>
        public static void Save(Trad_Table tblTrad)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblTrad);
        }

        /// <summary>
        /// Loads the current language's flagged messages into Variables.DicoTrad, replacing any
        /// earlier dictionary. Keys are trimmed and passed through ToUpperForTrad, while message
        /// text is kept untrimmed.
        /// </summary>
        public static void ChargeDictionnaireTrad()
        {
            Variables.DicoTrad = new System.Collections.Generic.Dictionary<string, string>();
            using (var dr = drTradCleTradMessForLangue((int)Variables.Langue))
            {
                while (dr.Read())
                {
                    // Dictionary.Add throws on a repeated key, so two rows for one normalized key,
                    // such as a tie in the max join, stop the load.
                    Variables.DicoTrad.Add(ToUpperForTrad(dr["TRAD_CLE"].ToString().Trim()), dr["TRAD_MESS"].ToString());
                }
                dr.Close();
            }

        }

        /// <summary>
        /// Unlike GetStringTradLangCle, returns TRAD_MESS as stored even when empty, and keeps lib
        /// only when no row matches. It always queries PlmMain with perso false.
        /// </summary>
        public static string GetTrad(string lib, Langue langue)
        {
            DbDataReader dr = drTradMotForLangue(lib, langue);
            try
            {
                if (dr.Read())
                    lib = dr["TRAD_MESS"].ToString();
            }
            finally
            {
                dr.Close();
                // Dispose after Close releases the reader object as well as the open result.
                dr.Dispose();
            }

            return lib;
        }

        /// <summary>
        /// Adds placeholder rows for an untranslated key: one per language index, with text equal
        /// to the key and flag 0. Example: with NbLangue 3, rows get TRAD_LANG 0, 1 and 2.
        /// </summary>
        public static void AddWord(string missingWord)
        {
            // Loading first binds the shared adapter to an SP_TRAD result set, so the Save below
            // can insert the new rows. Any rows already stored for this key stay in the loaded
            // table.
            Trad_Table tbl = GetTradLangCle(Convert.ToInt32(Variables.Langue), missingWord);
            Trad_Row row = null;
            for (int i = 0; i < Constants.NbLangue; i++)
            {
                row = new Trad_Row(tbl.GetTable());
                row.TRAD_CLE = missingWord;
                row.TRAD_MESS = missingWord;
                row.TRAD_LANG = i;
                row.TRAD_BOO_MESS = 0;
                // Each row is built from the table's schema, then appended to it.
                tbl.NewRow(row);
            }
            Save(tbl);
        }
    }
    /// <summary>
    /// Exposes SP_TRAD columns by name through the base row indexer; every property is typed
    /// object, so callers convert values themselves.
    /// </summary>
    public class Trad_Row : Row
    {
        #region Constructors

        public Trad_Row(DataRow dtRow) : base(dtRow) { }
        public Trad_Row(DataTable dt) : base(dt) { }

        #endregion Constructors

        #region Properties

        public object TRAD_LANG
        {
            get { return this["TRAD_LANG"]; }
            set { this["TRAD_LANG"] = value; }
        }
        public object TRAD_CLE
        {
            get { return this["TRAD_CLE"]; }
            set { this["TRAD_CLE"] = value; }
        }
        public object TRAD_MESS
        {
            get { return this["TRAD_MESS"]; }
            set { this["TRAD_MESS"] = value; }
        }
        public object TRAD_BOO_MESS
        {
            get { return this["TRAD_BOO_MESS"]; }
            set { this["TRAD_BOO_MESS"] = value; }
        }
        public object TRAD_CLE_FE
        {
            get { return this["TRAD_CLE_FE"]; }
            set { this["TRAD_CLE_FE"] = value; }
        }
        public object TRAD_MOBILE
        {
            get { return this["TRAD_MOBILE"]; }
            set { this["TRAD_MOBILE"] = value; }
        }
        /// <summary>
        /// Forwards to the base indexer; all named properties above route through it.
        /// </summary>
        public override object this[string val]
        {
            get { return base[val]; }
            set { base[val] = value; }
        }

        #endregion Properties

        /// <summary>
        /// Gives new rows both flags at 0, so they are neither returned by the flagged-message
        /// query nor marked for mobile until set.
        /// </summary>
        public override void SetDefaultValue()
        {
            TRAD_BOO_MESS = 0;
            TRAD_MOBILE = 0;
        }
    }
}
