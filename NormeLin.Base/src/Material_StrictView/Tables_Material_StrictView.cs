/*
 * Maps the T_X_STRICTVIEW_ZSP table and loads, clears, counts and saves it through
 * ConnexionManager.PlmMain. The table class declares its columns and key in SetDescription and
 * hands saving to the factory. GetAll builds a query that tags each name and licence group by how
 * its profile relates to P_QSEL_PROFILE(). GetAll, GetById and SetAll each leave their data
 * adapter in one static field, and Save later writes through whichever adapter that field holds.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace NormeLin.Base.Material_StrictView
{
    /// <summary>
    /// Classe table pour Material_StrictView.
    /// </summary>
    public class Material_StrictView_Table : Table<Material_StrictView_Row>
    {
        #region Constructeurs ############################################################

        /// <summary>
        /// Constructeur basé sur SP_DataTable.
        /// </summary>
        /// <param name="dt">La table à utiliser</param>
        public Material_StrictView_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Constructeur qui génère une table vide.
        /// </summary>
        public Material_StrictView_Table()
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
            // sChampId is left empty, so the table has no single identifier column; rows are keyed
            // by ZSP_NAM alone.
            nomTable = "T_X_STRICTVIEW_ZSP";
            sChampId = "";

            // ZSP_NAM is left out of this list but is declared by CreateKey below.
            CreateColumn(new string[] {
                "PRF_ID",
                "RFU_LIC"
                });

            CreateKey(new string[] {
                "ZSP_NAM"
                });

            // The standard list also includes FMO_DATV, which only the GetAll query computes.
            CreateStandardColumn(new string[] {
                "ZSP_NAM",
                "PRF_ID",
                "RFU_LIC",
                "FMO_DATV"
                });
        }


        /// <summary>
        /// Sauvegarder la table.
        /// </summary>
        protected override void GoFactorySave()
        {
            // Saving goes through the factory so that it reuses the static adapter filled by the
            // last load.
            Material_StrictView_Factory.Save(this);
        }

        #endregion

        #region Méthodes ##################################################
        #endregion
    }

    /// <summary>
    /// Classe Factory pour Material_StrictView.
    /// Utilisée en interne par Table si nécessaire.
    /// </summary>
    public static class Material_StrictView_Factory
    {
        /// <summary>
        /// This one adapter is shared by GetAll, GetById, SetAll and Save, so Save pushes changes
        /// through whichever adapter the most recent load left here.
        /// </summary>
        private static DbDataAdapter da;

        /// <summary>
        /// Créer la table contenant tous les enregistrement de Material_StrictView.
        /// </summary>
        public static Material_StrictView_Table GetAll()
        {
            DbCommand cmd;
            Material_StrictView_Table tblResult;
            SP_DataTable dtb = null;

            // Any exception while building, running or wrapping the query is swallowed, and the
            // method returns null instead of a table.
            try
            {
                string strQuery = "SELECT TMFS.ZSP_NAM, TMFS.PRF_ID, TMFS.RFU_LIC, TMFS.FMO_DATV" + System.Environment.NewLine;
                // Each branch of the UNION groups rows by ZSP_NAM and RFU_LIC and keeps
                // MIN(PRF_ID). Branch one takes rows with profile 0 and gives them FMO_DATV 0.
                strQuery = strQuery + " FROM (SELECT ZSP_NAM, 0 AS FMO_DATV , MIN (PRF_ID) AS PRF_ID, RFU_LIC" + System.Environment.NewLine;
                strQuery = strQuery + "			FROM T_X_STRICTVIEW_ZSP TMOS" + System.Environment.NewLine;
                strQuery = strQuery + "			WHERE PRF_ID = 0" + System.Environment.NewLine;
                strQuery = strQuery + "			GROUP BY ZSP_NAM, RFU_LIC" + System.Environment.NewLine;
                strQuery = strQuery + "			UNION" + System.Environment.NewLine;
                // Branch two takes rows whose profile is returned by P_QSEL_PROFILE() and also
                // gives them FMO_DATV 0.
                strQuery = strQuery + "			SELECT ZSP_NAM, 0 AS FMO_DATV ,MIN (PRF_ID) AS PRF_ID, RFU_LIC" + System.Environment.NewLine;
                strQuery = strQuery + "			FROM T_X_STRICTVIEW_ZSP TMOS" + System.Environment.NewLine;
                strQuery = strQuery + "			WHERE PRF_ID IN (SELECT PRF_ID FROM P_QSEL_PROFILE())" + System.Environment.NewLine;
                strQuery = strQuery + "			GROUP BY ZSP_NAM , RFU_LIC " + System.Environment.NewLine;
                strQuery = strQuery + "		    UNION" + System.Environment.NewLine;
                // Branch three takes every other non-zero profile and gives it FMO_DATV 1. UNION
                // drops any rows that come out identical across branches.
                strQuery = strQuery + "		    SELECT TMOS.ZSP_NAM, 1 AS FMO_DATV, MIN (PRF_ID) AS PRF_ID, RFU_LIC" + System.Environment.NewLine;
                strQuery = strQuery + "			FROM T_X_STRICTVIEW_ZSP TMOS" + System.Environment.NewLine;
                strQuery = strQuery + "			WHERE PRF_ID NOT IN (SELECT PRF_ID FROM P_QSEL_PROFILE()) AND PRF_ID <> 0" + System.Environment.NewLine;
                strQuery = strQuery + "			GROUP BY ZSP_NAM, RFU_LIC) TMFS" + System.Environment.NewLine;
                // Each grouped row is joined back to the table on the same name.
                strQuery = strQuery + "	INNER JOIN T_X_STRICTVIEW_ZSP TMOS ON TMOS.ZSP_NAM = TMFS.ZSP_NAM" + System.Environment.NewLine;
                // A grouped row whose profile is 0 matches every profile stored under that name.
                strQuery = strQuery + "	AND((TMOS.PRF_ID = TMFS.PRF_ID) OR TMFS.PRF_ID = 0)" + System.Environment.NewLine;
                // A stored row with licence 0 matches any licence of the grouped row.
                strQuery = strQuery + "	AND((TMOS.RFU_LIC = TMFS.RFU_LIC) OR TMOS.RFU_LIC = 0)" + System.Environment.NewLine;
                strQuery = strQuery + "	LEFT JOIN T_PROFILE_PRF TPRF ON TPRF.PRF_ID = TMOS.PRF_ID" + System.Environment.NewLine;
                strQuery = strQuery + "	LEFT JOIN T_RFULI_RFU YRFU ON YRFU.RFU_LIC = TMOS.RFU_LIC";
                // Rows come back sorted by the grouped profile, then by name, then by licence.
                strQuery = strQuery + " ORDER BY TMFS.PRF_ID, TMFS.ZSP_NAM, TMFS.RFU_LIC";

                cmd = ConnexionManager.PlmMain.GetCommand(strQuery);
                // The data layer fills dtb through the ref argument and returns the adapter that
                // Save needs later.
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtb);
                ((DataTable)dtb).Columns["ZSP_NAM"].ReadOnly = true;
                tblResult = new Material_StrictView_Table(dtb);
            }
            catch
            {
                // Any failure produces a null result, so callers must test for null.
                tblResult = null;
            }
            return tblResult;
        }

        /// <summary>
        /// Créer la table contenant les 1 enregistrement(s) de Material_StrictView pour lesquel(s) 
        /// la cle primaire est iIdMaterial_StrictView.
        /// </summary>
        public static Material_StrictView_Table GetById(Int32 iIdMaterial_StrictView)
        {


            // GetById replaces the shared adapter with the one it uses, through the ref argument.
            return new Material_StrictView_Table(
                (SP_DataTable)ConnexionManager.PlmMain.GetSPById(
                    "T_X_STRICTVIEW_ZSP_COLS",
                    "T_X_STRICTVIEW_ZSP_SEQ",
                    iIdMaterial_StrictView, ref da, ""));
        }

        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // This reloads an existing table in place rather than returning a new one, and it also
            // replaces the shared adapter.
            tbl.SetTable
                ((SP_DataTable)ConnexionManager.PlmMain.GetSPAll("T_X_STRICTVIEW_ZSP_SEQ", ref da));
        }

        /// <summary>
        /// Suppression de tous les enregistrements de Material_StrictView.
        /// </summary>
        public static void DeleteAll()
        {
            // Only the table name is passed, so no filter is applied here.
            ConnexionManager.PlmMain.DeleteAll("T_X_STRICTVIEW_ZSP");
        }

        /// <summary>
        /// Retourne le nbre d'enregistrements de la table T_X_STRICTVIEW_ZSP.
        /// </summary>
        public static int NbEnregistrement()
        {
            return (ConnexionManager.PlmMain.GetRowCount("T_X_STRICTVIEW_ZSP"));
        }


        /// <summary>
        /// Sauvegarde d'une table (nouveaux enregistrements, modifiés ou supprimés.
        /// </summary>
        /// <param name="tblMaterial_StrictView">une table de Material_StrictView.</param>
        public static void Save(Material_StrictView_Table tblMaterial_StrictView)
        {
            // Inserted, modified and deleted rows are written through the static adapter, so one
            // of the load methods must have run first.
            ConnexionManager.PlmMain.SaveTable(da, tblMaterial_StrictView);
        }
    }



}
