using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Properties;
using Jalvavel.Logic.Objects;

namespace NormeLin.Base.EnumTable
{
    /// <summary>
    /// Définit une classe de table contenant les listes d'énumérations
    /// </summary>
    public class Enum_Table : Table<Enum_Row>
    {
        #region Constructeurs
        /// <summary>
        /// Constructeur par copie d'un datatable
        /// </summary>
        /// <param name="dt"></param>
        public Enum_Table(SP_DataTable dt) : base(dt)
        {

        }
        /// <summary>
        /// Constructeur
        /// </summary>
        public Enum_Table() : base()
        {

        }
        #endregion
        #region Methods
        /// <summary>
        /// Initialise le tableau
        /// </summary>
        protected override void SetDescription()
        {
            // Rows map to the "T_ENUM" table, while the factory reads from "LIST_ENUM" and other
            // named sources, so the name set here governs only what the base table class derives
            // from it.
            nomTable = "T_ENUM";
            CreateColumn("ENUM_ID");
            // The key is composite: a value is unique only within its list, so two rows with the
            // same ENUM_VAL but different ENUM_ID can coexist.
            CreateKey("ENUM_ID", "ENUM_VAL");
            CreateStandardColumn();
        }
        /// <summary>
        /// Sauvegarde les enregistrements
        /// </summary>
        protected override void GoFactorySave()
        {
            // Saving goes through the factory's shared adapter, so it writes with whichever
            // command was used for the most recent load.
            Enum_Factory.Save(this);
        }
        #endregion
    }
    /// <summary>
    /// Définit la classe d'acces au jeux de données
    /// </summary>
    public static class Enum_Factory
    {
        /// <summary>
        /// Recupere les informations accessibles par les data adapter
        /// </summary>
        private static DbDataAdapter adapter = null;

        /// <summary>
        /// tblEnums mise en cache
        /// </summary>
        private static Enum_Table cache = null;

        /// <summary>
        /// prepDegreeEnums mise en cache
        /// </summary>
        private static Enum_Table prepDegreeEnums = null;

        #region Directs Accesseurs
        /// <summary>
        /// Recupere tous les enregistements de la table dans la base de donnee
        /// </summary>
        /// <param name="cnxObject">Une connexion sur la base data</param>
        /// <returns>Un tableau en ecriture</returns>
        public static Enum_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            // Each accessor falls back to the default connection when none is given; GetByIds
            // falls back to PlmMain instead.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The adapter field is overwritten by every load, so a later Save uses the adapter of
            // the last query run, not necessarily the one that produced the table being saved.
            return new Enum_Table(cnxObject.GetSPAll("LIST_ENUM", ref adapter));
        }
        /// <summary>
        /// Recupere un enregistements de la table dans la base de donnee
        /// </summary>
        /// <param name="idEnum">identifiant du groupe de la liste</param>
        /// <param name="cnxObject">Une connexion sur la base data</param>
        /// <returns>Un tableau en ecriture</returns>
        public static Enum_Table GetById(int idEnum, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new Enum_Table(cnxObject.GetSPById("LIST_ENUM_BY_ID", "pId", idEnum, ref adapter));
        }

        /// <summary>
        /// Obtient les informations sur les enum en fonction de leur id et trié par valeur numérique
        /// </summary>
        /// <param name="idEnum">L'identifiant en question</param>
        /// <param name="cnxObject">la connexion à utiliser sur la base</param>
        /// <returns>une table d'enum</returns>
        public static Enum_Table GetByIdSortByVal(int idEnum, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The trailing clause sorts by the numeric value, not by the text, for lists where
            // order matters numerically.
            return new Enum_Table(cnxObject.GetSPById("PROC_ENUM_BY_ID", "ENUM_ID", idEnum, ref adapter, "ORDER BY enum_val"));
        }
        /// <summary>
        /// Purge le cache
        /// </summary>
        public static void ClearCache()
        {
            // Both caches must be dropped together; otherwise the next call returns stale rows
            // from the previous load.
            cache = null;
            prepDegreeEnums = null;
        }

        /// <summary>
        /// Recupere tous les enregistements de la table dans la base de donnee,
        /// en plus recupère les infos de magnetothèque
        /// </summary>
        /// <returns></returns>
        public static Enum_Table GetWeldingEnums()
        {
            // The first call fixes the language and list contents for the process until ClearCache
            // is called.
            if (cache != null) return cache;

            string cmdText = "";
            cmdText += "select e.* FROM LIST_ENUM e";
            cmdText += Environment.NewLine;
            // The IN list is built from every member of WeldingEnumId, so adding a member to that
            // type adds its list here with no query change. The values are integers from the type
            // itself, not user input.
            cmdText += "where e.ENUM_ID in (" + string.Join(", ", Enum.GetValues(typeof(WeldingEnumId)).Cast<WeldingEnumId>().Select(id => (Int32)id)) + ")";
            cmdText += Environment.NewLine;
            // A row with no license mask is always kept; otherwise it is kept only when its mask
            // shares no bit with the parameter.
            cmdText += "and (e.ENUM_LICENSES IS NULL OR e.ENUM_LICENSES&?lic=0)";
            cmdText += Environment.NewLine;
            cmdText += "order by ENUM_ID, ENUM_VAL";

            SP_DataTable tbl = null;
            DbCommand cmd = ConnexionManager.Default.GetCommand(cmdText);
            // The parameter is added through PlmMain while the command came from the default
            // connection, so both must use the same parameter style.
            ConnexionManager.PlmMain.AddParameter(cmd, "?lic", DbType.Int32, (int)Variables.Langue);
            // This load also replaces the shared adapter, so a Save after this call targets this
            // query.
            adapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tbl);

            cache = new Enum_Table(tbl);
            return cache;
        }

        /// <summary>
        /// Obtient le jeu d'énumérations pour les degrés de preparation
        /// </summary>
        /// <returns>La table d'énumération désirée</returns>
        public static Enum_Table GetPrepDegreeEnum()
        {
            if (prepDegreeEnums != null)
            {
                return prepDegreeEnums;
            }

            DbCommand cmd;
            // Passing false keeps the zero value in the cached list; callers that want it excluded
            // use the query text directly.
            string cmdText = GetPrepDegreeEnumQuery(false);
            SP_DataTable tbl = null;

            // Creation du datatable
            adapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd = ConnexionManager.Default.GetCommand(cmdText), ref tbl);

            prepDegreeEnums = new Enum_Table(tbl);
            // The key is the display order, so each order value must be unique within the result
            // or setting the key fails.
            prepDegreeEnums.SetPrimaryKey("enum_order");
            return prepDegreeEnums;
        }

        /// <summary>
        /// Donne la requete SQL pour chercher les enumerans de degrés de preparations
        /// </summary>
        /// <returns>La requete</returns>
        public static string GetPrepDegreeEnumQuery(bool excludeZero = true)
        {
            // The text keeps the {val}, {txt} and {enumid} placeholders and the ?lang parameter,
            // so the caller must fill them before running it; GetPrepDegreeEnum runs it as
            // returned.
            string cmdText = "";
            cmdText += "select " + Environment.NewLine;
            cmdText += "	enum_val as Val, " + Environment.NewLine;
            cmdText += "	case when SPW_LANGUAGE = 0 " + Environment.NewLine;
            cmdText += "	then enum_txt " + Environment.NewLine;
            // When the language is 0 the raw text is used; otherwise the translation, falling back
            // to the base name when no translation exists.
            cmdText += "	else isnull(SPWS_LABEL_TRAD, SPW_NAME) end as Txt, " + Environment.NewLine;
            cmdText += "	case when SPW_LANGUAGE = 0 " + Environment.NewLine;
            cmdText += "	then '' " + Environment.NewLine;
            cmdText += "	else SPWS_DEFINITION_TRAD end as Defi, " + Environment.NewLine;
            // A missing explicit order falls back to the value, so lists with no order data still
            // sort numerically.
            cmdText += "	case when enum_ord is null " + Environment.NewLine;
            cmdText += "	then enum_val " + Environment.NewLine;
            cmdText += "	else enum_ord end as enum_order";
            cmdText += Environment.NewLine;
            cmdText += "	from  " + Environment.NewLine;
            cmdText += "		(select ve.*,  " + Environment.NewLine;
            cmdText += "			{val}   as val, " + Environment.NewLine;
            cmdText += "			{txt}    as txt " + Environment.NewLine;
            cmdText += "			from T_ENUM ve) m,  " + Environment.NewLine;
            cmdText += "			SPT_WELDING SPW " + Environment.NewLine;

            cmdText += "	left join SPT_WELDING_SENTENCE SPWS on(spw.spw_trad = SPWS.spws_Id) " + Environment.NewLine;
            cmdText += "	left join TD_ENUM_ORDER e on (spw.spw_eord_id = e.enum_id and spw.spw_eord_val = e.enum_val) " + Environment.NewLine;

            cmdText += "	where m.enum_id = {enumid} " + Environment.NewLine;
            // This filter applies to the left-joined table, so rows with no translation in that
            // language are dropped, not kept with a null text.
            cmdText += "	and SPWS.spws_lang_id = ?lang " + Environment.NewLine;
            cmdText += "	and m.ENUM_TRAD=SPW.SPW_ORIG " + Environment.NewLine;

            if (excludeZero)
            {
                cmdText += "	and enum_val <> 0 " + Environment.NewLine;
            }
            return cmdText;
        }
        #endregion // Directs Acceseurs
        #region Accesseurs Specifiques
        /// <summary>
        /// Obtient la liste d'énumération pour l'enum id donné
        /// </summary>
        /// <param name="enumId">Id d'énumération à avoir</param>
        /// <returns>Une vue de la liste d'énumération en fonction de l'enum id donné</returns>
        public static View<Enum_Row> GetWeldingEnum(int enumId)
        {
            // The view filters the cached table, so every typed getter below shares one load and
            // one language.
            return GetWeldingEnums().GetView($"ENUM_ID={enumId}");
        }


        /// <summary>
        /// Obtient la liste d'énumération des types de matériaux
        /// </summary>
        /// <returns>Une vue de la liste d'énumération</returns>
        public static View<Enum_Row> GetMaterialType()
        {
            return GetWeldingEnum((Int32)WeldingEnumId.MaterialType);
        }


        /// <summary>
        /// Obtient la liste d'énumération des formes d'assemblage
        /// </summary>
        /// <returns>Une vue de la liste d'énumération</returns>
        public static View<Enum_Row> GetJointType()
        {
            return GetWeldingEnum((Int32)WeldingEnumId.JointType);
        }


        /// <summary>
        /// Obtient la liste d'énumération des groupes de matériau
        /// </summary>
        /// <returns>Une vue de la liste d'énumération</returns>
        public static View<Enum_Row> GetMaterialGroup()
        {
            return GetWeldingEnum((Int32)WeldingEnumId.MaterialGroup);
        }


        /// <summary>
        /// Obtient la liste d'énumération des gas de protections
        /// </summary>
        /// <returns>Une vue de la liste d'énumération</returns>
        public static View<Enum_Row> GetShieldingGas()
        {
            return GetWeldingEnum((Int32)WeldingEnumId.ShieldingGas);
        }


        /// <summary>
        /// Obtient la liste d'énumération des degrés de details des modes operatoires de soudage
        /// </summary>
        /// <returns>Une vue de la liste d'énumération</returns>
        public static View<Enum_Row> GetWeldingDetails()
        {
            return GetWeldingEnum((Int32)WeldingEnumId.WeldingDetail);
        }


        /// <summary>
        /// Obtient la liste d'énumération des types de soudage
        /// </summary>
        /// <returns>Une vue de la liste d'énumération</returns>
        public static View<Enum_Row> GetWeldingKind()
        {
            return GetWeldingEnum((Int32)WeldingEnumId.WeldingKind);
        }


        /// <summary>
        /// Obtient la liste d'énumération des normes de soudage
        /// </summary>
        /// <returns>Une vue de la liste d'énumération</returns>
        public static View<Enum_Row> GetWeldingNorm()
        {
            return GetWeldingEnum((Int32)WeldingEnumId.WeldingNorm);
        }


        /// <summary>
        /// Obtient la liste d'énumération des positions de soudage
        /// </summary>
        /// <returns>Une vue de la liste d'énumération</returns>
        public static View<Enum_Row> GetWeldingPosition()
        {
            return GetWeldingEnum((Int32)WeldingEnumId.WeldingPosition);
        }


        /// <summary>
        /// Obtient la liste d'énumération des types de procédés de soudage
        /// </summary>
        /// <returns>Une vue de la liste d'énumération</returns>
        public static View<Enum_Row> GetWeldingProcesses()
        {
            return GetWeldingEnum((Int32)WeldingEnumId.WeldingProcess);
        }


        /// <summary>
        /// Obtient la liste d'énumération des types de test
        /// </summary>
        /// <returns>Une vue de la liste d'énumération</returns>
        public static View<Enum_Row> GetWeldingTestType()
        {
            return GetWeldingEnum((Int32)WeldingEnumId.TestType);
        }


        /// <summary>
        /// Obtient une table d'enum en fonction des id donner
        /// </summary>
        /// <param name="enumIds">Les ids d'enum à récupérer</param>
        /// <param name="cnxObject">la connexion à utiliser sur la base</param>
        /// <returns>Un tableau en ecriture</returns>
        public static Enum_Table GetByIds(HashSet<int> enumIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                // Unlike the other accessors, this one defaults to PlmMain, because the list
                // parameter below is only supported on SQL Server.
                cnxObject = ConnexionManager.PlmMain;
            }

            string cmdText = "";
            cmdText += "select e.* FROM LIST_ENUM e";
            cmdText += Environment.NewLine;
            // The id set is passed as one list parameter and expanded on the server, so the text
            // does not grow with the number of ids.
            cmdText += "where ((SELF_JOIN(?lenum_ids)) IS NOT NULL) AND e.ENUM_ID in (SELECT Entry FROM SELF_JOIN(?lenum_ids))";
            cmdText += Environment.NewLine;
            cmdText += "and (e.ENUM_LICENSES IS NULL OR e.ENUM_LICENSES&?lic=0)";
            cmdText += Environment.NewLine;
            cmdText += "order by ENUM_ID, ENUM_VAL";

            SP_DataTable tbl = null;
            DbCommand cmd = cnxObject.GetCommand(cmdText);
            cnxObject.AddParameter(cmd, "?lic", DbType.Int32, (int)Variables.Langue);

            if (cnxObject is ConnectionMsSqlBase cnxMsSql)
            {
                cnxMsSql.AddIntListParameter(cmd, "?lenum_ids", enumIds);
            }
            else
            {
                // Any connection that is not SQL Server is rejected before the query runs.
                throw new ArgumentOutOfRangeException();
            }

            adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Enum_Table(tbl);
        }

        #endregion

        #region IFactory Members
        /// <summary>
        /// Suprime tous les enregistrements de la base de donnee
        /// </summary>
        /// <param name="cnxObject">ConnectionBase-une connecton à la bd</param>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The table name here is the same as the one counted and described elsewhere.
            cnxObject.DeleteAll("T_ENUM");
        }

        /// <summary>
        /// Donne le nombre d'elements dans la table
        /// </summary>
        /// <param name="cnxObject">ConnectionFlavorBase-une connection à la base donnee</param>
        /// <returns></returns>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return cnxObject.GetRowCount("T_Enum");
        }

        /// <summary>
        /// Sauvegarde des enregistrements modifies dans la base
        /// </summary>
        /// <param name="cnxObject">ConnectionFlavorBase-une connection à la base donnee</param>
        /// <param name="tblEnum">le tableau à sauvegarder</param>
        public static void Save(Enum_Table tblEnum, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Saving uses the adapter from the most recent load of any kind, so load the table to
            // be saved last.
            cnxObject.SaveTable(adapter, tblEnum);
        }
        #endregion // IFactory Members
    }
    /// <summary>
    /// Definition d'un groupe d'elements d'une liste
    /// </summary>
    [DebuggerDisplay("{Value}, {Text}")]
    public class Enum_Row : Row, IEnumItem
    {
        #region Accesseurs
        /// <summary>
        /// Donne l'id dans la liste associee
        /// </summary>
        public object ENUM_ID
        {
            get { return this["ENUM_ID"]; }
            set { this["ENUM_ID"] = value; }
        }

        /// <summary>
        /// Donne la valeur de l'enum dans le type enum
        /// </summary>
        public object ENUM_VAL
        {
            get { return this["ENUM_VAL"]; }
            set { this["ENUM_VAL"] = value; }
        }

        /// <summary>
        /// Donne le texte de l'element de la liste
        /// </summary>
        public object ENUM_TXT
        {
            get { return this["ENUM_TXT"]; }
            set { this["ENUM_TXT"] = value; }
        }

        /// <summary>
        /// Donne la reference originale pour la traduction dans WELDINGTrads
        /// </summary>
        public object ENUM_TRAD
        {
            get { return this["ENUM_TRAD"]; }
            set { this["ENUM_TRAD"] = value; }
        }
        #endregion
        #region Constructeurs --------
        /// <summary>
        /// Initialise les colonnes de la table
        /// </summary>
        /// <param name="dtRow">Table parent</param>
        public Enum_Row(DataRow dtRow)
          : base(dtRow)
        {

        }
        /// <summary>
        /// Initialise les colonnes de la table
        /// </summary>
        /// <param name="dt">Le datatable auquel appartient la ligne.</param>
        public Enum_Row(DataTable dt)
          : base(dt)
        {

        }
        #endregion

        /// <summary>
        /// Pour la création d'nregistrements, on initialise les valeurs avec celle par défaut.
        /// </summary>
        public override void SetDefaultValue() { }
        /// <summary>
        /// Valeur de l'enum
        /// </summary>
        public Object Value
        {
            get { return ENUM_VAL; }
        }
        /// <summary>
        /// Texte à afficher pour l'enum
        /// </summary>
        public String Text
        {
            // Text and Trad return string values even when the underlying cell holds a database
            // null.
            get { return ENUM_TXT.ToStringValue(); }
        }
        /// <summary>
        /// Texte traduit à afficher pour l'enum
        /// </summary>
        public String Trad
        {
            get { return ENUM_TRAD.ToStringValue(); }
        }
    }

    public static class EnumExtensions
    {
        /// <summary>
        /// Si un champ d'enum est marqué par l'attribut NumericSortAttribute, cela signifie
        /// que l'enumération doit être triée numériquement et pas sélon le libellé
        /// </summary>
        public static bool HasNumericSort(this WeldingEnumId value)
        {
            // The attribute is looked up on the enum field by name, so a value that is not a named
            // member has no field and this throws.
            return value.GetType().GetField(value.ToString())
                       .GetCustomAttributes(typeof(NumericSortAttribute), false).Length > 0;
        }
    }
}
