/*
 * Loads FBK_TYP_CAPACITY rows into FbkTypCapacity_Table objects and writes edits back. Every read
 * method (GetAll, GetById, GetByCpyId, GetByDate and SetAll) replaces the single static adapter
 * _da. Save hands that same adapter to SaveTable, so a save uses whatever adapter the most recent
 * read in this class left behind. DeleteAll and NbEnregistrement call their own procedures and
 * leave _da untouched.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Cn;
using System.Data.Common;

namespace NormeLin.Plm.Feedback.FbkTypCapacity
{
    public static class FbkTypCapacity_Factory 
    {
        /// <summary>
        /// Shared by every caller of this static class and null until the first read, so a Save
        /// made before any read passes a null adapter.
        /// </summary>
        private static DbDataAdapter _da = null;

        public static FbkTypCapacity_Table GetAll()
        {
            return new FbkTypCapacity_Table(ConnexionManager.PlmMain.GetSPAll("FBK_TYP_CAPACITY", ref _da));
        }

        public static FbkTypCapacity_Table GetById(int id)
        {
            return new FbkTypCapacity_Table(ConnexionManager.PlmMain.GetSPById("FBK_TYP_CAPACITY", "FDB_TYP_ID", id, ref _da));
        }

        public static FbkTypCapacity_Table GetByCpyId(int cpyId)
        {
            // The inner join on CPY_COMPANY keeps only rows whose CPY_ID matches an existing
            // company. The ORDER BY follows the four columns the table uses as its key.
            string command = @"SELECT
                                     A.FDB_TYP_ID,
	                                 A.FBT_YEAR,
	                                 A.FBT_WEEK,
	                                 A.FBT_DUR,
	                                 A.Cpy_Id,
	                                 A.Css_Id,
	                                 A.OBJ_ID,
	                                 A.OBJ_NAM,
	                                 A.OBJ_TYP
                                FROM
	                                 FBK_TYP_CAPACITY A
	                                 INNER JOIN CPY_COMPANY B ON A.CPY_ID = B.CPY_ID
                                WHERE 
	                                 A.CPY_ID = @CPY_ID
                                ORDER BY
	                                FDB_TYP_ID, FBT_YEAR, FBT_WEEK, FBT_DUR";
            DbCommand storedProcedure = ConnexionManager.PlmMain.GetCommand(command);
            SP_DataTable dt = null;
            ConnexionManager.PlmMain.AddIntParameter(storedProcedure, "CPY_ID", cpyId);
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(storedProcedure, ref dt);
            return new FbkTypCapacity_Table(dt);

        }

        /// <summary>
        /// cnxObject lets the query run on another connection; when it is null, the main PLM
        /// connection is used.
        /// </summary>
        public static FbkTypCapacity_Table GetByDate(int year, int week, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            string command = @"SELECT
	                               *
                               FROM
	                               FBK_TYP_CAPACITY
                               WHERE
	                               FBT_YEAR = @FBT_YEAR AND FBT_WEEK = @FBT_WEEK";
            DbCommand storedProcedure = cnxObject.GetCommand(command);
            SP_DataTable dt = null;
            cnxObject.AddIntParameter(storedProcedure, "FBT_YEAR", year);
            cnxObject.AddIntParameter(storedProcedure, "FBT_WEEK", week);
            // The adapter built here replaces _da even when cnxObject is not the main connection.
            _da = cnxObject.GetSPTableEtDataAdapter(storedProcedure, ref dt);
            return new FbkTypCapacity_Table(dt);

        }

        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // Fills a table the caller supplies from a different procedure than GetAll, and also
            // replaces _da.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("FBK_TYP_CAPACITY_PROC", ref _da));
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("FBK_TYP_CAPACITY_DELETE_ALL");
        }
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("FBK_TYP_CAPACITY_NUMROW");
        }

        public static void Save(FbkTypCapacity_Table tblFbkTypCapacity)
        {
            ConnexionManager.PlmMain.SaveTable(_da, tblFbkTypCapacity);
        }

    }
}
