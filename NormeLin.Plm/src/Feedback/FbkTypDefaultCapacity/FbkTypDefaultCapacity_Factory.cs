/*
 * Reads FBK_TYP_DEFAULT_CAPACITY rows into FbkTypDefaultCapacity_Table objects and saves them back
 * through one static adapter. Each read method overwrites _da and Save passes it to SaveTable, so
 * saving relies on the last read made through this class. DeleteAll and NbEnregistrement run
 * separate procedures without touching it.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Cn;
using System.Data.Common;

namespace NormeLin.Plm.Feedback.FbkTypDefaultCapacity
{
    public static class FbkTypDefaultCapacity_Factory 
    {
        /// <summary>
        /// Null until a read runs, and shared by every caller of the class.
        /// </summary>
        private static DbDataAdapter _da = null;

        public static FbkTypDefaultCapacity_Table GetAll()
        {
            return new FbkTypDefaultCapacity_Table(ConnexionManager.PlmMain.GetSPAll("FBK_TYP_DEFAULT_CAPACITY", ref _da));
        }

        public static FbkTypDefaultCapacity_Table GetById(int id)
        {
            return new FbkTypDefaultCapacity_Table(ConnexionManager.PlmMain.GetSPById("FBK_TYP_DEFAULT_CAPACITY", "DEFAULT_CAPACITY_ID_COLUMN", id, ref _da));
        }

        public static FbkTypDefaultCapacity_Table GetByCpyId(int cpyId)
        {
            // Also returns FDB_TYP_NAM, which FbkTypDefaultCapacity_Row exposes as a derived
            // field. Rows are limited to companies present in CPY_COMPANY and ordered by
            // FDB_TYP_ID then FBD_DAY, the table's key.
            string command = @"SELECT
                                  FDB_TYP_ID,
	                              FDB_TYP_NAM,
                                  FBP_YEAR,
                                  FBP_WEEK,
                                  FBD_DAY,
                                  FBD_DUR,
                                  A.Cpy_Id,
                                  A.Css_Id,
                                  A.OBJ_ID,
                                  A.OBJ_NAM,
                                  A.OBJ_TYP
                                FROM
	                              FBK_TYP_DEFAULT_CAPACITY A
                                  INNER JOIN CPY_COMPANY B ON A.CPY_ID = B.CPY_ID
                                WHERE 
	                              A.CPY_ID = @CPY_ID
                                ORDER BY
	                              FDB_TYP_ID, FBD_DAY";
            DbCommand storedProcedure = ConnexionManager.PlmMain.GetCommand(command);
            SP_DataTable dt = null;
            ConnexionManager.PlmMain.AddIntParameter(storedProcedure, "CPY_ID", cpyId);
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(storedProcedure, ref dt);
            return new FbkTypDefaultCapacity_Table(dt);

        }

        /// <summary>
        /// Fills an existing table from the same procedure GetAll uses, and replaces _da as a side
        /// effect.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("FBK_TYP_DEFAULT_CAPACITY", ref _da));
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("FBK_TYP_DEFAULT_CAPACITY_DELETE_ALL");
        }
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("FBK_TYP_DEFAULT_CAPACITY_NUMROW");
        }

        /// <summary>
        /// The caller's table should come from this class's latest read, since that read's adapter
        /// is the one used.
        /// </summary>
        public static void Save(FbkTypDefaultCapacity_Table tblFbkTypDefaultCapacity)
        {
            ConnexionManager.PlmMain.SaveTable(_da, tblFbkTypDefaultCapacity);
        }

    }
}
