/*
 * Loads, counts, deletes and saves rows of the WELDER_APPROVAL table through the connection
 * objects held by ConnexionManager. GetById and GetByCpyId put the data adapter built for the
 * fetched table into the shared static field, and Save hands that same adapter back to the
 * connection. A table should therefore be loaded before it is saved, and each new load replaces
 * the adapter used by the next save. GetExpiredApproval and GetApprovalsByEmpIdQuery only read or
 * build SQL and leave that field untouched.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using static NormeLin.ConnexionManager;

namespace NormeLin.Plm.WelderApproval
{
    public static class WelderApproval_Factory
    {
        /// <summary>
        /// Tempfield : Contient des commandes générées d'un montage d'un Datatable en mémoire
        /// </summary>
        private static DbDataAdapter m_daWelderApproval;



        public static WelderApproval_Table GetById(int wappId)
        {
            // The shared adapter is passed by ref so the connection can replace it with the one
            // built for this select; the returned table is cast to SP_DataTable before being
            // wrapped.
            return new WelderApproval_Table((SP_DataTable)ConnexionManager.PlmMain.GetSPById("WELDERAPPROVAL_SELECT_ONE_BY_ID", "WAPP_ID", wappId,ref m_daWelderApproval));
        }


        /// <summary>
        /// Retourne tous les approvals d'une compagnie
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static WelderApproval_Table GetByCpyId(int cpyId)
        {
            // Any exception raised while querying or wrapping is swallowed and the method falls
            // through to return null, so callers must check for null.
            try
            {
                SP_DataTable t=null;

                // STATUS is 1 only when the employee has at least one TESTS row for the same
                // CPOI_ID, no result is recorded, and the expiration is today or later: expiring
                // today gives DATEDIFF 0 and so 1, while expiring yesterday gives -1 and so 0.
                string query = "SELECT *, " +
                "CASE WHEN ((SELECT count(TST_ID) " +
                "FROM TESTS TST WHERE TST.TST_EMP_ID = WAPP.WAPP_EMPID AND TST.TST_CPOI_ID = WAPP.CPOI_ID) > 0 AND WAPP.WAPP_RESULT IS NULL AND DATEDIFF(day, GETDATE(), WAPP.WAPP_EXPIRATION) >= 0) THEN CAST(1 AS BIT) ELSE CAST(0 AS BIT) END " +
                "AS STATUS FROM WELDER_APPROVAL WAPP ";

                // A cpyId of zero or less adds no filter, so approvals of every company are
                // returned.
                if (cpyId > 0)
                    query += "WHERE WAPP_CPY_ID = @CPY_ID ";

                query += "ORDER BY WAPP_TS ";

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                // The parameter is added in both cases; when the filter is omitted the query text
                // does not reference it.
                ConnexionManager.PlmMain.AddParameter(cmd, "CPY_ID", DbType.Int32, cpyId);
                // The adapter built for this table replaces any earlier one in the shared field,
                // and t is filled through the ref argument.
                m_daWelderApproval = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref t);
                // Runs before wrapping so the identifier columns are writable and the table has a
                // key on WAPP_ID.
                MettrePKetReadOnly(t);

                WelderApproval_Table tbl = new WelderApproval_Table(t);
                return tbl;
            }
            
            catch { }

            return null;
        }


        /// <summary>
        /// Clears ReadOnly on whichever of the five identifier columns are present, then gives the
        /// table a primary key on WAPP_ID.
        /// </summary>
        private static void MettrePKetReadOnly(SP_DataTable dt)
        {
            //FORCE A METTRE PK !!!

            if (dt.Columns.Contains("WAPP_CPY_ID"))
                dt.Columns["WAPP_CPY_ID"].ReadOnly = false;

            if (dt.Columns.Contains("CPOI_ID"))
                dt.Columns["CPOI_ID"].ReadOnly = false;

            if (dt.Columns.Contains("WAPP_DST_ID"))
                dt.Columns["WAPP_DST_ID"].ReadOnly = false;

            if (dt.Columns.Contains("WAPP_EMPID"))
                dt.Columns["WAPP_EMPID"].ReadOnly = false;

            if (dt.Columns.Contains("WAPP_ID"))
                dt.Columns["WAPP_ID"].ReadOnly = false;

            // A key already set on the table is kept; WAPP_ID becomes the key only when none
            // exists.
            if (dt.PrimaryKey is null || dt.PrimaryKey.Length == 0)
                dt.PrimaryKey = new DataColumn[] { dt.Columns["WAPP_ID"] };
        }



        /// <summary>
        /// Supprime d'un seul coup tous les enregistrements de la table. A n'utilisé que dans le cas le plus extrême
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            // Defaults to ConnexionManager.Default, whereas the load methods read through PlmMain.
            if (cnxObject is null)
                cnxObject = ConnexionManager.Default;

            // Removes every row of WELDER_APPROVAL, with no filter.
            cnxObject.DeleteAll("WELDER_APPROVAL");
        }


        /// <summary>
        /// Retourne le nombre d'enregistrement de la table
        /// </summary>
        /// <returns></returns>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
                cnxObject = ConnexionManager.Default;

            return cnxObject.GetRowCount("WELDER_APPROVAL");
        }




        public static void Save(WelderApproval_Table tblWelder_Approval, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
                cnxObject = ConnexionManager.Default;

            // Uses the adapter from the most recent GetById or GetByCpyId call, whatever table
            // that call produced.
            cnxObject.SaveTable(m_daWelderApproval, tblWelder_Approval);
        }



        public static System.Data.DataView GetExpiredApproval(ConnectionFlavorBase connection = null)
        {
            System.Data.Common.DbCommand cmd = null;

            // With no connection given, the query runs on PlmMain.
            if (connection is null)
                connection = NormeLin.ConnexionManager.PlmMain;

            SP_DataTable tDataTable = null;

            // Each approval is kept when some approval for the same CPOI_ID and employee has no
            // result and at least one test. Detail rows of type 1 and type 2 (with UNI_DEST_TYP 0)
            // supply two values; each value is looked up both as a criteria id and as an exam type
            // id, and tests are matched per criteria. Only SHOP destinations whose expiration is
            // strictly before today pass, so an approval that expired yesterday gives -1 and is
            // listed.
            string query = "SELECT    B.UNI_ABR                                COD_DEST, " +
"          B.UNI_TYP+' '+B.UNI_DESIGNATION          DES_DEST, " +
"          B.UNI_TYP                                 TYPE_DEST, " +
"          A.WAPP_EXPIRATION                         WAPP_EXPIRATION, " +
"          A.WAPP_ID WAPP_ID, " +
"          D1.CRITERIA1, " +
"          D2.CRITERIA2, " +
"          E1.EXAM_TYPE EXAM_TYPE1, " +
"          E2.EXAM_TYPE EXAM_TYPE2, " +
"          F.EMP_FIRSTNAME                           FIRSTNAME, " +
"          F.EMP_NAME                                NAME, " +
"          F.EMP_STAMP                               STAMP, " +
"          G1.TST_ID TSTID1, " +
"          G2.TST_ID TSTID2 " +
" FROM " +
" WELDER_APPROVAL A " +
" JOIN (SELECT CPOI_ID,WAPP_EMPID FROM WELDER_APPROVAL " +
"      WHERE   WAPP_RESULT IS NULL " +
"        AND ((0<(SELECT COUNT(TST_ID) FROM TESTS TST WHERE TST.TST_EMP_ID=WAPP_EMPID AND TST.TST_CPOI_ID = CPOI_ID))))APROVB " +
"ON A.CPOI_ID=APROVB.CPOI_ID AND A.WAPP_EMPID= APROVB.WAPP_EMPID " +
"JOIN CPY_OPE_INSP B ON B.CPOI_ID=A.CPOI_ID                                             " +
"JOIN EMPLOYEE F ON F.EMP_ID=A.WAPP_EMPID    " +

                                            //subquery des CRITERIA
"LEFT JOIN (SELECT * FROM WELDER_APPROVALDET WHERE WAPD_TYP=1 AND UNI_DEST_TYP=0) AS C1  ON C1.WAPP_ID=A.WAPP_ID " +
"LEFT JOIN (SELECT * FROM WELDER_APPROVALDET WHERE WAPD_TYP=2 AND UNI_DEST_TYP=0) AS C2  ON C2.WAPP_ID=A.WAPP_ID " +

                                            //def des CRITERIA
"LEFT JOIN CRITERIA D1 ON C1.WAPD_VAL=D1.CRITERIA_ID " +
"LEFT JOIN CRITERIA D2 ON C2.WAPD_VAL=D2.CRITERIA_ID " +

                                            //def des examtypes
"LEFT JOIN EXAM_TYPES E1 ON C1.WAPD_VAL=E1.TYPE_ID  " +
"LEFT JOIN EXAM_TYPES E2 ON C2.WAPD_VAL=E2.TYPE_ID " +

"LEFT JOIN TESTS G1 ON G1.TST_CPOI_ID=A.CPOI_ID AND G1.TST_EMP_ID=A.WAPP_EMPID AND G1.TST_CRIT_ID=D1.CRITERIA_ID " +
"LEFT JOIN TESTS G2 ON G2.TST_CPOI_ID=A.CPOI_ID AND G2.TST_EMP_ID=A.WAPP_EMPID AND G2.TST_CRIT_ID=D2.CRITERIA_ID " +

"WHERE B.UNI_TYP='SHOP' AND DATEDIFF(day,GETDATE(), WAPP_EXPIRATION)<0";

            cmd = connection.GetCommand(query);
            // A null command makes the method return null instead of running the query.
            if (cmd == null)
                return null;

            // This adapter is not stored in the shared field, so it does not affect later saves.
            connection.GetSPTableEtDataAdapter(cmd, ref tDataTable, false);


            // The view covers every row of the filled table, unfiltered and unsorted.
            return new System.Data.DataView(tDataTable);
        }



        /// <summary>
        /// Requête SQL pour afficher tous les approval d'un spécifique employé
        /// </summary>
        /// <param name="empId"></param>
        /// <returns></returns>
        public static string GetApprovalsByEmpIdQuery(int empId)
        {
            // The id is formatted into the SQL text as an integer, so 42 yields a WHERE clause of
            // WAPP_EMPID = 42.
            return string.Format("SELECT	* " +
                                    "FROM	WELDER_APPROVAL " +
                                    "WHERE	WAPP_EMPID = {0}", empId);
        }


            

    }
}
