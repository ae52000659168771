/*
 * Reads, counts, deletes and saves TRAD_WS_ALR rows through ConnexionManager.PlmMain, wraps
 * fetched tables in Trad_Ws_Alr_Table, and maps culture names to Langue values. Every
 * table-returning fetch overwrites the shared static _DBAdapter, and Save writes through whichever
 * adapter is current, so a save must follow the fetch that produced the table's shape. The
 * description lookups join WS_LANG, WS and TRAD_WS_ALR on five caller keys, log any exception and
 * return null instead of throwing. Trad_Ws_Alr_Row exposes the row's columns by name and fills its
 * identity and audit columns with defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cn;


namespace NormeLin.Plm.Trad_Ws_Alr {
    public static class Trad_Ws_Alr_Factory {
        /// <summary>
        /// Shared by every method that fetches a table: each passes it by ref or assigns the
        /// returned adapter, and Save uses it. If no fetch has run yet, Save receives null.
        /// </summary>
        private static DbDataAdapter _DBAdapter;
        
        /// <summary>
        /// Built on the first read of LangDictionary and kept for the process lifetime.
        /// </summary>
        private static Dictionary<string, Langue?> _LangDictionary;

        /// <summary>
        /// Keys are exact culture names. A null value means the culture is listed but has no Langue
        /// member, while an unlisted key makes the indexer throw KeyNotFoundException; use
        /// TryGetValue to tell the two apart. "fi" and "it" are neutral names, so a lookup of
        /// "it-IT" finds nothing even though "it" maps to ITALIEN.
        /// </summary>
        public static Dictionary<string, Langue?> LangDictionary {
            get {
                if (_LangDictionary == null) {
                    _LangDictionary = new Dictionary<string, Langue?>();
                    // Mapped onto this version's Langue by culture; a culture it has no member for stays null.
                    _LangDictionary.Add("fr-FR", Langue.FRANCAIS);
                    _LangDictionary.Add("en-GB", Langue.ANGLAIS);
                    _LangDictionary.Add("en-US", Langue.ANGLAIS_US);
                    _LangDictionary.Add("de-DE", Langue.ALLEMAND);
                    _LangDictionary.Add("es-ES", Langue.ESPAGNOL);
                    _LangDictionary.Add("pt-PT", Langue.PORTUGAIS);
                    _LangDictionary.Add("sk-SK", Langue.SLOVAQUE);
                    _LangDictionary.Add("hu-HU", null);
                    _LangDictionary.Add("cs-CZ", null);
                    _LangDictionary.Add("hr-HR", null);
                    _LangDictionary.Add("ro-RO", null);
                    _LangDictionary.Add("bs-Latn-BA", null);
                    _LangDictionary.Add("bg-BG", null);
                    _LangDictionary.Add("nl-NL", null);
                    _LangDictionary.Add("pl-PL", null);
                    _LangDictionary.Add("sl-SI", null);
                    _LangDictionary.Add("sv-SE", null);
                    _LangDictionary.Add("tr-TR", null);
                    _LangDictionary.Add("uk-UA", null);
                    _LangDictionary.Add("fi", null);
                    _LangDictionary.Add("it", Langue.ITALIEN);
                }
                return _LangDictionary;
            }
        }

        /// <summary>
        /// The WHERE 1=0 filter returns no rows but still yields the column schema. The adapter set
        /// here lets new rows added to the empty table be written with Save.
        /// </summary>
        public static Trad_Ws_Alr_Table GetEmptyTable() {
            return new Trad_Ws_Alr_Table(ConnexionManager.PlmMain.GetEmptyDataTable("SELECT * FROM TRAD_WS_ALR WHERE 1=0", ref _DBAdapter));
        }

        /// <summary>
        /// Loads the whole table and keeps its adapter for a later Save.
        /// </summary>
        public static Trad_Ws_Alr_Table GetAll() {
            return new Trad_Ws_Alr_Table(ConnexionManager.PlmMain.GetSPAll("SELECT * FROM TRAD_WS_ALR", ref _DBAdapter));
        }

        /// <summary>
        /// All five keys come from the caller, whereas the alarm and message lookups pin the type
        /// to 255. For example, GetDescription(12, 1, 255, 3, 0) sends the same parameters as
        /// GetAlarmDescription(12, 3, 0, lang) for a Langue whose integer value is 1. The joins
        /// require a WS row whose WS_M_ID equals the WS_LANG id, so an id without that link returns
        /// no rows.
        /// </summary>
        public static Trad_Ws_Alr_Table GetDescription(int WsId, int talrLang, int talrITyp, int talrAl1, int talrAl2) {
            var sqlQuery = "";
            var command = default(DbCommand);
            var table = default(SP_DataTable);
            try {
                sqlQuery = sqlQuery + "SELECT * FROM WS_LANG,WS,TRAD_WS_ALR " + Environment.NewLine;
                sqlQuery = sqlQuery + "WHERE WS.WS_M_ID = WS_LANG.WS_ID " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND WS_LANG.WS_ID = TRAD_WS_ALR.WS_ID " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TRAD_WS_ALR.WS_ID=@WS_ID " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TALR_LANG = @TALR_LANG " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TALR_I_TYP = @TALR_I_TYP " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TALR_AL1 = @TALR_AL1 " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TALR_AL2 = @TALR_AL2 " + Environment.NewLine;

                // Values are bound as Int32 parameters rather than concatenated into the SQL text.
                command = ConnexionManager.PlmMain.GetCommand(sqlQuery);
                ConnexionManager.PlmMain.AddParameter(command, "@WS_ID", DbType.Int32, WsId);
                ConnexionManager.PlmMain.AddParameter(command, "@TALR_LANG", DbType.Int32, talrLang);
                ConnexionManager.PlmMain.AddParameter(command, "@TALR_I_TYP", DbType.Int32, talrITyp);
                ConnexionManager.PlmMain.AddParameter(command, "@TALR_AL1", DbType.Int32, talrAl1);
                ConnexionManager.PlmMain.AddParameter(command, "@TALR_AL2", DbType.Int32, talrAl2);
                // Assigning the returned adapter makes it the one Save will use next.
                _DBAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);

                return new Trad_Ws_Alr_Table(table);

            } catch (Exception ex) {
                Log.WriteLog(ex, "Trad_Ws_Alr_Factory+GetDescription(" + WsId + ") ", "", true);
                return null;
            } finally {
                table?.Dispose();
            }
        }

        /// <summary>
        /// Uses Variables.Langue as it is at call time, so the result follows the application's
        /// current language.
        /// </summary>
        public static Trad_Ws_Alr_Table GetAlarmDescription(int wsId, int talrAl1, int talrAl2) {
            return GetAlarmDescription(wsId, talrAl1, talrAl2, Variables.Langue);
        }
        /// <summary>
        /// Same join and filters as GetDescription, with the type fixed.
        /// </summary>
        public static Trad_Ws_Alr_Table GetAlarmDescription(int wsId, int talrAl1, int talrAl2,Langue language) {
            var sqlQuery = "";
            var command = default(DbCommand);
            var table = default(SP_DataTable);
            try {
                sqlQuery = "SELECT * FROM WS_LANG,WS,TRAD_WS_ALR " + Environment.NewLine;
                sqlQuery = sqlQuery + "WHERE WS.WS_M_ID = WS_LANG.WS_ID " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND WS_LANG.WS_ID = TRAD_WS_ALR.WS_ID " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TRAD_WS_ALR.WS_ID=@WS_ID " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TALR_LANG = @TALR_LANG " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TALR_I_TYP = @TALR_I_TYP " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TALR_AL1 = @TALR_AL1 " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TALR_AL2 = @TALR_AL2 " + Environment.NewLine;

                command = ConnexionManager.PlmMain.GetCommand(sqlQuery);
                ConnexionManager.PlmMain.AddIntParameter(command, "@WS_ID", wsId);
                // The enum is cast to its underlying integer, which must equal the code stored in
                // TALR_LANG for rows to match.
                ConnexionManager.PlmMain.AddIntParameter(command, "@TALR_LANG", (int)language);
                // Only rows of type 255 are returned; callers cannot choose the type through this
                // overload.
                ConnexionManager.PlmMain.AddIntParameter(command, "@TALR_I_TYP", 255);
                ConnexionManager.PlmMain.AddIntParameter(command, "@TALR_AL1", talrAl1);
                ConnexionManager.PlmMain.AddIntParameter(command, "@TALR_AL2", talrAl2);

                _DBAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);
                return new Trad_Ws_Alr_Table(table);

            } catch (Exception ex) {
                Log.WriteLog(ex, "Trad_Ws_Alr_Factory+GetAlarmDescription(" + wsId + ") ", "", true);
                return null;
            } finally {
                table?.Dispose();
            }
        }

        public static Trad_Ws_Alr_Table GetMessageDescription(int wsId, int talrAl1, int talrAl2) {
            return GetMessageDescription(wsId, talrAl1, talrAl2, Variables.Langue);
        }

        /// <summary>
        /// Query and parameters match GetAlarmDescription's, including type 255.
        /// </summary>
        public static Trad_Ws_Alr_Table GetMessageDescription( int wsId, int talrAl1, int talrAl2, Langue language) {
            var sqlQuery = "";
            var command = default(DbCommand);
            var table = default(SP_DataTable);
            try {
                sqlQuery = "SELECT * FROM WS_LANG,WS,TRAD_WS_ALR " + Environment.NewLine;
                sqlQuery = sqlQuery + "WHERE WS.WS_M_ID = WS_LANG.WS_ID " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND WS_LANG.WS_ID = TRAD_WS_ALR.WS_ID " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TRAD_WS_ALR.WS_ID=@WS_ID " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TALR_LANG = @TALR_LANG " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TALR_I_TYP = @TALR_I_TYP " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TALR_AL1 = @TALR_AL1 " + Environment.NewLine;
                sqlQuery = sqlQuery + "AND TALR_AL2 = @TALR_AL2 " + Environment.NewLine;

                command = ConnexionManager.PlmMain.GetCommand(sqlQuery);
                ConnexionManager.PlmMain.AddIntParameter(command, "@WS_ID", wsId);
                ConnexionManager.PlmMain.AddIntParameter(command, "@TALR_LANG", (int)language);
                ConnexionManager.PlmMain.AddIntParameter(command, "@TALR_I_TYP", 255);
                ConnexionManager.PlmMain.AddIntParameter(command, "@TALR_AL1", talrAl1);
                ConnexionManager.PlmMain.AddIntParameter(command, "@TALR_AL2", talrAl2);
                
                _DBAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);
                return new Trad_Ws_Alr_Table(table);

            } catch(Exception ex) {
                Log.WriteLog(ex, "Trad_Ws_Alr_Factory+GetMessageDescription(" + wsId + ") ", "", true);
                return null;
            } finally {
                table?.Dispose();
            }
        }

        /// <summary>
        /// Returns a live reader without touching _DBAdapter, so a pending Save is unaffected. The
        /// caller takes the reader and must dispose it to release it.
        /// </summary>
        public static DbDataReader drAllTradWsAlr() {
            string sqlQuery = "SELECT * FROM TRAD_WS_ALR";
            DbCommand command = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            return ConnexionManager.PlmMain.GetReader(command);
        }

        /// <summary>
        /// Only the table name is passed, with no filter on WS_ID or language.
        /// </summary>
        public static void DeleteAll() {
            ConnexionManager.PlmMain.DeleteAll("TRAD_WS_ALR");
        }

        /// <summary>
        /// Counts across all workstations and languages together.
        /// </summary>
        public static int NbEnregistrement() {
            return ConnexionManager.PlmMain.GetRowCount("TRAD_WS_ALR");
        }

        /// <summary>
        /// Writes the table's changes through the adapter from the most recent fetch. If another
        /// fetch ran in between, the newer adapter is used for this table.
        /// </summary>
        public static void Save(Trad_Ws_Alr_Table tblTrad_Ws_Alr) {
            ConnexionManager.PlmMain.SaveTable(_DBAdapter, tblTrad_Ws_Alr);
        }

        /// <summary>
        /// Filters on WS_ID alone with no joins, so rows of every language and type for that
        /// workstation come back.
        /// </summary>
        public static Trad_Ws_Alr_Table GetByWS_ID(int WS_ID) {
            var command = default(DbCommand);
            var table = default(SP_DataTable);
            try {
                var sqlQuery = "select * from [TRAD_WS_ALR]" + Environment.NewLine;
                sqlQuery = sqlQuery + "WHERE WS_ID = @WS_ID " + Environment.NewLine;
                command = ConnexionManager.PlmMain.GetCommand(sqlQuery);
                ConnexionManager.PlmMain.AddParameter(command, "@WS_ID", DbType.Int32, WS_ID);
                _DBAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);
                return new Trad_Ws_Alr_Table(table);
            } catch (Exception ex) {
                Log.WriteLog(ex, "Trad_Ws_Alr_Factory+GetByWS_ID " + "#" , "" , false );
                return null;
            } finally {
                if (table != null) {
                    table.Dispose();
                }
            }
        }
        /// <summary>
        /// Runs the delete at once rather than marking rows for Save, and does not change
        /// _DBAdapter.
        /// </summary>
        public static void DeleteWsLangById(int WsId, Langue langue) {
            var command = ConnexionManager.PlmMain.GetCommand("DELETE FROM TRAD_WS_ALR WHERE WS_ID=@WS_ID AND TWA_LANG=@TWA_LANG");
            ConnexionManager.PlmMain.AddParameter( command, "@WS_ID" , DbType.Int32 ,WsId);
            ConnexionManager.PlmMain.AddParameter( command, "@TWA_LANG" , DbType.Int32 ,langue);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery( command, false );
    }
}
    [DebuggerDisplay("TALR_I_TYP={this.TALR_I_TYP}, TALR_AL1={this.TALR_AL1}, TALR_AL2={this.TALR_AL2}, TALR_DES={this.TALR_DES}")]
    public class Trad_Ws_Alr_Row : Row {
        public object WS_ID {
            get { return this["WS_ID"]; }
            set { this["WS_ID"] = value; }
        }

        public object TWA_LANG {
            get { return this["TWA_LANG"]; }
            set { this["TWA_LANG"] = value; }
        }

        public object TWA_I_TYP {
            get { return this["TWA_I_TYP"]; }
            set { this["TWA_I_TYP"] = value; }
        }

        public object TWA_AL1 {
            get { return this["TWA_AL1"]; }
            set { this["TWA_AL1"] = value; }
        }

        public object TWA_AL2 {
            get { return this["TWA_AL2"]; }
            set { this["TWA_AL2"] = value; }
        }

        public object TWA_DES {
            get { return this["TWA_DES"]; }
            set { this["TWA_DES"] = value; }
        }

        /// <summary>
        /// Both constructors pass their argument straight to Row.
        /// </summary>
        public Trad_Ws_Alr_Row(DataRow dtRow) : base(dtRow) {}
        public Trad_Ws_Alr_Row(DataTable dt) : base(dt) {}

        /// <summary>
        /// Only the workstation id and the audit columns get defaults. Language, type, alarm
        /// numbers and description are left for the caller to set before saving. MAJ_TIM takes
        /// local time from DateTime.Now.
        /// </summary>
        public override void SetDefaultValue() {
            this["WS_ID"] = 0;
            this["MAJ_USR"] = CurrentUser.ID;
            this["MAJ_TIM"] = DateTime.Now;
        }
    }
}
