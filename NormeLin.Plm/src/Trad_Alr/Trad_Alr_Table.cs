/*
 * Reads and writes TRAD_ALR, whose rows hold a description per type, alarm pair and language.
 * Trad_Alr_Table declares the four-column key, Trad_Alr_Factory loads tables through
 * ConnexionManager.PlmMain by plain SQL or named queries, and Trad_Alr_Row exposes each column as
 * an untyped object. Each factory method that returns a Trad_Alr_Table stores that load's adapter
 * in the static _cmd. Save writes through that adapter, so a save depends on an earlier load and
 * uses the most recent one. LangDictionary is a separate map from language names to Langue, built
 * lazily.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using ValvoNia.Base.Tools;
using ValvoNia.Base;
using ValvoNia.Base.Enums; 

namespace NormeLin.Plm.Trad_Alr
{
    public class Trad_Alr_Table : Table<Trad_Alr_Row>
    { 

        public Trad_Alr_Table(SP_DataTable dt) : base(dt) { }
        public Trad_Alr_Table() : base() { }
        /// <summary>
        /// sChampId is empty because no single column identifies a row. The key is type, AL1, AL2
        /// and language together, and TALR_DES is the only other declared column.
        /// </summary>
        protected override void SetDescription()
        { 
            nomTable = "TRAD_ALR"; 
            sChampId = "";
            CreateStandardColumn();
            CreateKey(new string[] {"TALR_I_TYP", "TALR_AL1", "TALR_AL2", "TALR_LANG"});
            CreateColumn(new string[] {"TALR_DES"});
        }

        /// <summary>
        /// Saving goes through the factory's shared adapter, not through one tied to this instance.
        /// </summary>
        protected override void GoFactorySave()
        {
            Trad_Alr_Factory.Save(this);
        }
    }

    public static class Trad_Alr_Factory
    {
        #region FIELDS

        /// <summary>
        /// This is the adapter left by the latest table load, and Save depends on it. Each new load
        /// replaces it for every table.
        /// </summary>
        private static DbDataAdapter _cmd; 
        private static Dictionary<string, Langue?> _LangDictionary;

        #endregion

        #region Langue
        /// <summary>
        /// Contient la langue associée en représentation dictionnaire standart Avec des valeurs null si elles n'existent pas.
        /// Attention : Ces définitions ne sont pas connus de ValvoNia.Base .
        /// </summary>
        public static Dictionary<string, Langue?> LangDictionary
        {
            get {
                // The dictionary is built once on the first read, and later reads return the same
                // instance. A change any caller makes to it is therefore seen by every later
                // reader.
                if (_LangDictionary == null)
                {
                    // The map holds 22 keys. A key whose value is null is a known language with no
                    // Langue counterpart. A key not listed at all makes the indexer throw
                    // KeyNotFoundException, so TryGetValue is the way to tell the two cases apart.
                    _LangDictionary = new System.Collections.Generic.Dictionary<string, Langue?>();
                    // Mapped onto this version's Langue by language; a language it has no member for stays null.
                    _LangDictionary.Add("LANG_ENGLISH", Langue.ANGLAIS);
                    _LangDictionary.Add("LANG_GERMAN", Langue.ALLEMAND);
                    _LangDictionary.Add("LANG_FRENCH", Langue.FRANCAIS);
                    _LangDictionary.Add("LANG_ITALIAN", Langue.ITALIEN);
                    _LangDictionary.Add("LANG_SPANISH", Langue.ESPAGNOL);
                    _LangDictionary.Add("LANG_RUSSIAN", Langue.RUSSE);
                    _LangDictionary.Add("LANG_CHINESE", null);
                    _LangDictionary.Add("LANG_BRAZILIAN", null);
                    _LangDictionary.Add("LANG_TURKISH", Langue.TURQUE);
                    _LangDictionary.Add("LANG_POLISH", null);
                    _LangDictionary.Add("LANG_HINDI", null);
                    _LangDictionary.Add("LANG_DUTCH", null);
                    _LangDictionary.Add("LANG_PORTUGUESE", Langue.PORTUGAIS);
                    _LangDictionary.Add("LANG_JAPANESE", Langue.JAPONAIS);
                    _LangDictionary.Add("LANG_INDIAN", null);
                    _LangDictionary.Add("LANG_KOREAN", Langue.COREEN);
                    _LangDictionary.Add("LANG_BULGARIAN", null);
                    // LANG_UKENGLISH and LANG_ENGLISH both map to Langue.ANGLAIS, so the map
                    // cannot be inverted from a Langue back to a single key.
                    _LangDictionary.Add("LANG_UKENGLISH", Langue.ANGLAIS);
                    _LangDictionary.Add("LANG_SWEDISH", null);
                    _LangDictionary.Add("LANG_CZECH", null);
                    _LangDictionary.Add("LANG_THAI", null);
                    _LangDictionary.Add("LANG_CROATIAN", null);
                }
                return _LangDictionary;
            }
        }

        #endregion

         #region CRUD & requests

        /// <summary>
        /// Builds an empty TRAD_ALR table through PlmMain and sets _cmd through the ref argument,
        /// so rows added to the table can then be written with Save.
        /// </summary>
        public static Trad_Alr_Table GetEmptyTable()
        {
            return new Trad_Alr_Table(ConnexionManager.PlmMain.GetEmptyDataTable("TRAD_ALR", ref _cmd));
        }
        /// <summary>
        /// Loads the table through TRAD_ALR_Get_All and, like the other loaders, replaces _cmd with
        /// the adapter of this load.
        /// </summary>
        public static Trad_Alr_Table GetAll()
        {
            return new Trad_Alr_Table(ConnexionManager.PlmMain.GetSPAll("TRAD_ALR_Get_All", ref _cmd));
        }

       
        /// <summary>
        ///  Obtenir la description du couple d'alarme ou de message de TRAD_ALR pour la langue donnée
        /// </summary>
        /// <param name="talrLang">Langue</param>
        /// <param name="talrITyp">=2 pour traducteur d'alarme, =1 pour traducteur de message</param>
        /// <param name="talrAl1">Valeur de l'alarme1</param>
        /// <param name="talrAl2">Valeur de l'alarme2</param>
        public static Trad_Alr_Table GetDescription(int talrLang, int talrITyp,int talrAl1, int talrAl2)
        {
            // The four filters are the columns declared as key in SetDescription. For example,
            // GetDescription(lang, 2, 10, 3) asks for type 2, AL1 10, AL2 3 in that language,
            // which gives at most one row if the database holds the same key. The values are bound
            // as Int32 parameters instead of being written into the SQL text.
            string req = string.Empty;
            DbCommand cmd;
            SP_DataTable dt = null;
            req = "SELECT *  ";
            req += "FROM TRAD_ALR ";
            req += "WHERE TALR_I_TYP=@TALR_I_TYP and ";
            req += "      TALR_AL1=@TALR_AL1 and ";
            req += "      TALR_AL2=@TALR_AL2 and ";
            req += "      TALR_LANG=@TALR_LANG; ";
            cmd = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.AddParameter(cmd, "TALR_LANG", DbType.Int32, talrLang);
            ConnexionManager.PlmMain.AddParameter(cmd, "TALR_I_TYP", DbType.Int32, talrITyp); 
            ConnexionManager.PlmMain.AddParameter(cmd, "TALR_AL1", DbType.Int32, talrAl1);
            ConnexionManager.PlmMain.AddParameter(cmd, "TALR_AL2", DbType.Int32, talrAl2);
            // The adapter that filled dt replaces _cmd, so a later Save writes through this query.
            _cmd = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Trad_Alr_Table(dt);
        }

        public static Trad_Alr_Table GetAlarmDescription(int talrAl1, int talrAl2)
        {
            // Takes the language from Variables.Langue and leaves the work to the three-argument
            // overload.
            return GetAlarmDescription(talrAl1, talrAl2, Variables.Langue);
        }

        /// <summary>
        /// The language is passed as the Langue value's underlying integer. This method differs
        /// from GetMessageDescription only in the query name.
        /// </summary>
        public static Trad_Alr_Table GetAlarmDescription(int talrAl1, int talrAl2, Langue language)
        {
            string req;
            DbCommand cmd;
            SP_DataTable dt = null;
            req = "TRAD_ALR_GET_ALARM";
            cmd = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "Language", (int)language);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "Talr_Al1", talrAl1);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "Talr_Al2", talrAl2);
            _cmd = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Trad_Alr_Table(dt);
        }

        public static Trad_Alr_Table GetMessageDescription(int talrAl1, int talrAl2)
        {
            return GetMessageDescription(talrAl1, talrAl2, Variables.Langue);
        }

        /// <summary>
        /// Follows the same steps as GetAlarmDescription but through TRAD_ALR_GET_MESSAGE, and it
        /// also replaces _cmd.
        /// </summary>
        public static Trad_Alr_Table GetMessageDescription(int talrAl1, int talrAl2, Langue language)
        {
            string req;
            DbCommand cmd;
            SP_DataTable dt = null;
            req = "TRAD_ALR_GET_MESSAGE";
            cmd = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "Language", (int)language);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "Talr_Al1", talrAl1);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "Talr_Al2", talrAl2);
            _cmd = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Trad_Alr_Table(dt);
        }


        /// <summary>
        /// Retourne un DbDataReader de toutes les lignes de la table 
        /// </summary>
        public static DbDataReader drAllTradAlr()
        {
            // Unlike the table loaders, this leaves _cmd untouched. The caller owns the returned
            // reader and must close or dispose it.
            string req = "SELECT * FROM TRAD_ALR";
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            return ConnexionManager.PlmMain.GetReader(cmd);
        }
        /// <summary>
        ///  Supprime toutes les lignes de TRAD_ALR 
        /// </summary>
        public static void DeleteAll()
        {
            // Neither a loaded Trad_Alr_Table nor _cmd is changed, so a table loaded earlier still
            // holds the deleted rows in memory.
            ConnexionManager.PlmMain.DeleteAll("DELETE_TRAD_ALR");
        }

        /// <summary>
        /// Nombre de ligne de la table Trad_Alr 
        /// </summary>
        public static int NbEnregistrement()
        {
            // Counts through TRAD_ALR_NB and, like drAllTradAlr and DeleteAll, leaves _cmd as it
            // was.
            return ConnexionManager.PlmMain.GetRowCount("TRAD_ALR_NB");
        }

        /// <summary>
        /// Mise à jour de la table. En particulier ajout de nouvelle Ligne 
        /// </summary>
        public static void Save(Trad_Alr_Table tblTrad_Alr)
        {
            // Writes through whichever adapter the latest load left. After GetAll and then
            // GetAlarmDescription, saving the GetAll table uses the GetAlarmDescription adapter,
            // so save a table before loading another.
            ConnexionManager.PlmMain.SaveTable(_cmd, tblTrad_Alr);
        }
        #endregion
    }
   
    /// <summary>
    /// The debugger text leaves out TALR_LANG, so rows that differ only by language look the same
    /// there.
    /// </summary>
    [DebuggerDisplay("TALR_I_TYP={TALR_I_TYP}, TALR_AL1={TALR_AL1}, TALR_AL2={TALR_AL2}, TALR_DES={TALR_DES}")]
    public class Trad_Alr_Row : Row
    {

        #region Property: Exposing SP_DataTable functionality

        /// <summary>
        /// Each property reads and writes its column as an object, so callers cast the value
        /// themselves.
        /// </summary>
        public object TALR_LANG
        {
            get { return this["TALR_LANG"]; }
            set { this["TALR_LANG"] = value; }
        }
        public object TALR_I_TYP
        {
            get { return (this["TALR_I_TYP"]); }
            set { this["TALR_I_TYP"] = value; }
        }
        public object TALR_AL1
        {
            get { return (this["TALR_AL1"]); }
            set { this["TALR_AL1"] = value; }
        }        public object TALR_AL2
        {
            get { return (this["TALR_AL2"]); }
            set { this["TALR_AL2"] = value; }
        }
        public object TALR_DES
        {
            get { return this["TALR_DES"]; }
            set { this["TALR_DES"] = value; }
        }
        #endregion
        public Trad_Alr_Row(DataRow dtRow): base(dtRow) {} // Constructor with the adequate row
        public Trad_Alr_Row(DataTable dt) : base(dt) { } // Constructor with the adequate table
        public override void SetDefaultValue()
        {
            // DateTime.Now is read twice, so the two local-time stamps may differ by a few ticks.
            this["TALR_TS_CREA"] = DateTime.Now;
            this["TALR_TS_MODIF"] = DateTime.Now;
        }
    }

}
