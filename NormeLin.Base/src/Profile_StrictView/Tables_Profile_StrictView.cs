using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace NormeLin.Base.Profile_StrictView
{
    /// <summary>
    /// Classe table pour Profile_StrictView.
    /// </summary>
    public class Profile_StrictView_Table : Table<Profile_StrictView_Row>
    {
        #region Constructeurs ############################################################

        /// <summary>
        /// Constructeur basé sur SP_DataTable.
        /// </summary>
        /// <param name="dt">La table à utiliser</param>
        public Profile_StrictView_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Constructeur qui génère une table vide.
        /// </summary>
        public Profile_StrictView_Table()
            : base()
        {
        }

        #endregion
        #region Méthodes ABSTRAITES de Table ##################################################

        /// <summary>
        /// Créer la structure de la table.
        /// </summary>
        protected override void SetDescription()
        {
            // This table has no single identifier column. Rows are keyed by PRS_NAM and PRF_ID.
            nomTable = "T_X_STRICTVIEW_TPR";
            sChampId = "";

            CreateColumn(new string[] {
                "FEP_DATV"
                });

            // PRS_NAM and PRF_ID form the key, so a name can appear once for each of its profiles.
            CreateKey(new string[] {
                "PRS_NAM",
                "PRF_ID"
                });

            CreateStandardColumn(new string[] {
                "PRS_NAM",
                "PRF_ID",
                "PRS_LIB",
                "FEP_DATV"
                });
        }


        /// <summary>
        /// Sauvegarder la table.
        /// </summary>
        protected override void GoFactorySave()
        {
            Profile_StrictView_Factory.Save(this);
        }

        #endregion

        #region Méthodes ##################################################
        #endregion
    }

    /// <summary>
    /// Classe Factory pour Profile_StrictView.
    /// Utilisée en interne par Table si nécessaire.
    /// </summary>
    public static class Profile_StrictView_Factory
    {
        private static DbDataAdapter da;

        /// <summary>
        /// Créer la table contenant tous les enregistrement de Profile_StrictView.
        /// </summary>
        public static Profile_StrictView_Table GetAll()
        {
            // Builds the view with a custom query instead of the generic loader. On any failure it
            // returns null instead of throwing, so callers must check for null.
            DbCommand cmd;
            Profile_StrictView_Table tblResult;
            SP_DataTable dtb = null;

            try
            {
                // COALESCE gives PRS_LIB the value 'Anyone' when the left join to T_PROFILE_PRF
                // finds no profile.
                string strQuery = "SELECT PRS_NAM, WITCH.PRF_ID, COALESCE (TPRF.PRF_LIB, 'Anyone')" + System.Environment.NewLine;
                strQuery = strQuery + "    AS PRS_LIB, FEP_DATV" + System.Environment.NewLine;
                strQuery = strQuery + " FROM (SELECT rel_nam AS PRS_NAM,  prf_id AS PRF_ID, MAX (FEP_DATV) AS FEP_DATV" + System.Environment.NewLine;
                // Each branch tags its rows with a rank: -1 for profile 0, 0 for profiles in
                // P_QSEL_PROFILE(), and 1 for every other profile. The outer MAX then keeps the
                // highest rank for each name and profile.
                strQuery = strQuery + "	FROM (SELECT fep_dat, -1 AS fep_datv, MIN (prf_id) AS prf_id, rel_nam, fep_idx" + System.Environment.NewLine;
                strQuery = strQuery + "		FROM T_X_STRICTVIEW_TPR TPRS" + System.Environment.NewLine;
                strQuery = strQuery + "		WHERE PRF_ID = 0" + System.Environment.NewLine;
                strQuery = strQuery + "		GROUP BY rel_nam, fep_dat, fep_idx" + System.Environment.NewLine;
                strQuery = strQuery + "		UNION" + System.Environment.NewLine;
                strQuery = strQuery + "		SELECT FEP_DAT, 0 AS fep_datv, MIN (tprf_id) AS prf_id, rel_nam, fep_idx" + System.Environment.NewLine;
                strQuery = strQuery + "		FROM T_X_STRICTVIEW_TPR TPRS" + System.Environment.NewLine;
                strQuery = strQuery + "		WHERE PRF_ID IN (SELECT PRF_ID FROM P_QSEL_PROFILE())" + System.Environment.NewLine;
                strQuery = strQuery + "		GROUP BY rel_nam, fep_dat, fep_idx" + System.Environment.NewLine;
                strQuery = strQuery + "		UNION" + System.Environment.NewLine;
                strQuery = strQuery + "		SELECT FEP_DAT, 1 AS fep_datv, MIN (tprf_id) AS pr,rel_nam, fep_idx" + System.Environment.NewLine;
                strQuery = strQuery + "		FROM T_X_STRICTVIEW_TPR TPRS" + System.Environment.NewLine;
                strQuery = strQuery + "		WHERE PRF_ID NOT IN (SELECT PRF_ID FROM P_QSEL_PROFILE()) AND PRF_ID <> 0" + System.Environment.NewLine;
                strQuery = strQuery + "		GROUP BY rel_nam, fep_dat, fep_idx, prf_id) LISTE	" + System.Environment.NewLine;
                strQuery = strQuery + "	GROUP BY rel_nam,prf_id) WITCH INNER JOIN T_X_STRICTVIEW_TPR TPRS ON TPRS.REL_NAM = WITCH.PRS_NAM" + System.Environment.NewLine;
                // A row with profile 0 joins every detail row of the same name, whatever its date.
                strQuery = strQuery + "	AND(((TPRS.FEP_DAT = WITCH.FEP_DATV AND TPRS.PRF_ID = WITCH.PRF_ID) OR WITCH.PRF_ID = 0))" + System.Environment.NewLine;
                strQuery = strQuery + "	LEFT JOIN T_PROFILE_PRF TPRF ON TPRF.PRF_ID = TPRS.PRF_ID";
                strQuery = strQuery + " ORDER BY PRS_LIB";

                cmd = ConnexionManager.PlmMain.GetCommand(strQuery);
                // The adapter is replaced by the one built for this query, so Save writes through
                // it.
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtb);
                ((DataTable)dtb).Columns["PRS_LIB"].ReadOnly = true;
                // PRS_LIB is made read-only before the table is wrapped, because it is computed
                // from a joined table and is not a stored column.
                tblResult = new Profile_StrictView_Table(dtb);
            }
            catch
            {
                // Any exception, whether from the query, the adapter or a missing column, ends
                // here and yields null.
                tblResult = null;
            }
            return tblResult;
        }

        /// <summary>
        /// Créer la table contenant les 1 enregistrement(s) de Profile_StrictView pour lesquel(s) 
        /// la cle primaire est iIdProfile_StrictView.
        /// </summary>
        public static Profile_StrictView_Table GetById(Int32 iIdProfile_StrictView)
        {


            // The generic loader for this table uses an id, although the table has no id column.
            // This call also replaces the adapter used by Save.
            return new Profile_StrictView_Table(
                (SP_DataTable)ConnexionManager.PlmMain.GetSPById(
                    "T_X_STRICTVIEW_TPR_COLS",
                    "T_X_STRICTVIEW_TPR_SEQ",
                    iIdProfile_StrictView, ref da, ""));
        }

        /// <summary>
        /// Overwrites the adapter set by GetAll. A later Save then uses this plain table load.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable
                ((SP_DataTable)ConnexionManager.PlmMain.GetSPAll("T_X_STRICTVIEW_TPR_SEQ", ref da));
        }

        /// <summary>
        /// Suppression de tous les enregistrements de Profile_StrictView.
        /// </summary>
        public static void DeleteAll()
        {
            // Removes every profile visibility row.
            ConnexionManager.PlmMain.DeleteAll("T_X_STRICTVIEW_TPR");
        }

        /// <summary>
        /// Retourne le nbre d'enregistrements de la table T_X_STRICTVIEW_TPR.
        /// </summary>
        public static int NbEnregistrement()
        {
            return (ConnexionManager.PlmMain.GetRowCount("T_X_STRICTVIEW_TPR"));
        }


        /// <summary>
        /// Sauvegarde d'une table (nouveaux enregistrements, modifiés ou supprimés.
        /// </summary>
        /// <param name="tblProfile_StrictView">une table de Profile_StrictView.</param>
        public static void Save(Profile_StrictView_Table tblProfile_StrictView)
        {
            // The save uses whichever adapter was set last: the custom query in GetAll, GetById or
            // SetAll.
            ConnexionManager.PlmMain.SaveTable(da, tblProfile_StrictView);
        }
    }

    /// <summary>
    /// Classe Row pour Profile_StrictView.
    /// Utilisée en interne par Table si nécessaire.
    /// </summary>
    public class Profile_StrictView_Row : Row
    {
        #region Accesseurs #########################################################

        /// <summary>
        /// PRS_NAM.
        /// </summary>
        public Object PRS_NAM
        {
            get
            {
                return this["PRS_NAM"];
            }

            set
            {
                this["PRS_NAM"] = value;
            }
        }

        /// <summary>
        /// PRF_ID.
        /// </summary>
        public Object PRF_ID
        {
            get
            {
                return this["PRF_ID"];
            }

            set
            {
                this["PRF_ID"] = value;
            }
        }

        /// <summary>
        /// PRS_LIB.
        /// </summary>
        public Object PRS_LIB
        {
            get
            {
                return this["PRS_LIB"];
            }

            set
            {
                this["PRS_LIB"] = value;
            }
        }

        /// <summary>
        /// FEP_DATV.
        /// </summary>
        public Object FEP_DATV
        {
            get
            {
                return this["FEP_DATV"];
            }

            set
            {
                this["FEP_DATV"] = value;
            }
        }
        #endregion

        #region Constructeurs #######################################################

        /// <summary>
        /// Constructeur Profile_StrictView_Row.
        /// </summary>
        /// <param name="dtRow">Une SP_DataTableRow ou DataRow.</param>
        public Profile_StrictView_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Constructeur Profile_StrictView_Row.
        /// </summary>
        /// <param name="dt">Une SP_DataTable ou DataTable.</param>
        public Profile_StrictView_Row(DataTable dt) : base(dt)
        {
        }

        #endregion

        #region M‚thodes ABSTRAITS de Row #######################################################

        /// <summary>
        /// Ajouter les valeurs par d‚faut.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
        #endregion

    }




}
