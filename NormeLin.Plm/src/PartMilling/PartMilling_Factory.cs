using System.Data.Common;
using Microsoft.SqlServer.Server;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace NormeLin.Plm.PartMilling
{
    public static class PartMilling_Factory
    {
        #region MEMBRES

        /// <summary>
        /// Data Aadapter
        /// </summary>
        static DbDataAdapter dtaAdapter;

        #endregion

        #region METHODES STATIQUES
        /// <summary>
        /// Save milling table
        /// </summary>
        /// <param name="milTable">Table to save</param>
        public static void Save(PartMilling_Table milTable)
        {
            // Relies on dtaAdapter having been set by an earlier Get* call.
            ConnexionManager.PlmMain.SaveTable(dtaAdapter, milTable);
        }
        ///<summary>
        /// MEthod to count the number of row in the table</summary>
        ///<returns>
        /// The count</returns>
        public static int NbRows()
        {
            // Requête
            return ConnexionManager.PlmMain.GetRowCount("dbo.GetPartMilling_Row_Count");
        }

        ///<summary>
        /// Method to delete data row</summary>
        ///<param name="pceId">
        /// Piece index</param>
        public static void DeleteById(int pceId)
        {
            // Deletes every milling row of the given part, not a single operation.
            ConnexionManager.PlmMain.DeleteById("dbo.del_PartMilling_By_Id", "@pceId", pceId);
        }
        /// <summary>
        /// Static method to get the table
        /// </summary>
        /// <param name="tbl">table</param>
        /// <param name="partRow">Part row</param>
        /// <param name="partMilling">Part Milling</param>
        /// <returns>Milling row</returns>
        public static PartMilling_Row GetDataRow(SOLVEVAN_Table tbl, Part.Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartMilling partMilling)
        {
            // The new row is created against the table's schema; it is filled from the CAM object
            // but not added to the table here.
            PartMilling_Row row = new PartMilling_Row(tbl.GetTable());

            row.SetFromCAM3D(partRow, partMilling);
            return row; 
        }

        /// <summary>
        /// Static method retrieve Row 
        /// </summary>
        /// <param name="row">Milling row</param>
        /// <returns>Milling</returns>
        public static ValvoNia.Cad.Cam3D.Toolings.PartMilling GetCam3D(PartMilling_Row row)
        {
            return (ValvoNia.Cad.Cam3D.Toolings.PartMilling)row.ToCam3D();
        }
        /// <summary>
        /// Method to get an empty table
        /// </summary>
        /// <returns></returns>
        public static PartMilling_Table GetEmptyTable()
        {
            // The WHERE clause is never true, so this returns only the schema and sets the adapter
            // used for later saves.
            return new PartMilling_Table(ConnexionManager.PlmMain.GetEmptyDataTable("SELECT * FROM dbo.PART_MILLING WHERE 1 = 2", ref dtaAdapter));
        }

        /// <summary>
        /// Method to get a table with all accessible rows
        /// </summary>
        /// <returns>all the rows</returns>
        public static PartMilling_Table GetAll()
        {
            return new PartMilling_Table(ConnexionManager.PlmMain.GetSPAll("dbo.getPART_MILLING_All", ref dtaAdapter));
        }

        /// <summary>
        /// Method to get a table with a milling line
        /// </summary>
        /// <returns>With a milling line</returns>
        public static PartMilling_Table GetById(int pceId)
        {
            // Requête
            return new PartMilling_Table(ConnexionManager.PlmMain.GetSPById("dbo.getPART_MILLING_By_Id", "@pceId", pceId, ref dtaAdapter));
        }

        /// <summary>
        /// Method to get a table with the milling lines of several parts from database
        /// </summary>
        /// <param name="partList">Part indexes</param>
        /// <returns>With the milling lines</returns>
        public static PartMilling_Table GetFromParts(List<SqlDataRecord> partList)
        {
            DbCommand command;
            PartMilling_Table cmrtbl;
            string strSql = string.Empty;

            try
            {

                // Joins on a table-valued parameter so several parts load in one round trip; rows
                // come back grouped by part, then in operation order.
                strSql = "SELECT * FROM dbo.PART_MILLING" + Environment.NewLine;
                strSql += "INNER JOIN @pceIdIntTable AS P ON P.ID = dbo.PART_MILLING.PCE_ID" + Environment.NewLine;
                strSql += "ORDER BY dbo.PART_MILLING.PCE_ID, dbo.PART_MILLING.PBT_ORD" + Environment.NewLine;

                command = ConnexionManager.PlmMain.GetCommand(strSql);
                // partList must match the dbo.pceIdIntTable type with an ID column; an empty list
                // yields an empty table.
                ConnexionManager.PlmMain.AddTableParameter(command, "@pceIdIntTable", partList, "dbo.pceIdIntTable");
                // The command's adapter replaces the shared one, so a later Save goes through this
                // query.
                dtaAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out SP_DataTable dt);
                cmrtbl = new PartMilling_Table(dt);
                return cmrtbl;
            }
            catch
            {
                throw;
            }

        }
        #endregion
    }
}
