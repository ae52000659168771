/*
 * Loads PART_DEFORMATION_ITEM rows, saves them back and converts them to and from CAM3D
 * PartDeformationItem objects. Every read method keeps the adapter it receives in the static
 * dataAdapter, and Save passes that adapter to SaveTable, so a save uses whichever read in this
 * class ran last. GetFromParts differs from the stored-procedure reads because it builds its own
 * SQL text against a table-valued list of part ids. GetDataRow and GetCam3D leave the column
 * mapping to PartDeformationItem_Row.
 */
using System.Collections.Generic;
using System.Data.Common;
using System;
using NormeLin.Plm.Part;
using ValvoNia.Cad.Cam3D.PartData;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.PartDeformationItem
{
    using PartDeformationItem = ValvoNia.Cad.Cam3D.PartData.PartDeformationItem;

    public static class PartDeformationItem_Factory
    {
        /// <summary>
        /// One adapter for the whole class, replaced by each of GetEmptyTable, GetAll, GetById and
        /// GetFromParts.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// maj des données dans PART_DEFORMATION_ITEM
        /// </summary>
        /// <param name="pdiTable"></param>
        public static void Save(PartDeformationItem_Table pdiTable)
        {
            // No adapter of its own: writes through whatever the last read left in dataAdapter.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, pdiTable);
        }

        public static int NbRows()
        {
           return ConnexionManager.PlmMain.GetRowCount("SP_GetPartDeformationItemAll");
        }

        /// <summary>
        /// Efface un enregistrement de PART_DEFORMATION_ITEM
        /// </summary>
        /// <param name="pceId"></param>
        public static void DeleteById(int pceId)
        {
            // The stored procedure gets the part id as @PCE_ID, not an item ordinal.
            ConnexionManager.PlmMain.DeleteById("SP_DeletePartDeformationItemById", "@PCE_ID", pceId);
        }

        /// <summary>
        /// Convertit une ligne PartDeformationItem en une entrée de la table PART_DEFORMATION_ITEM
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="partRow"></param>
        /// <param name="partDeformationItem"></param>
        /// <returns></returns>
        public static PartDeformationItem_Row GetDataRow(SOLVEVAN_Table tbl, Part_Base_Row partRow, PartDeformationItem partDeformationItem)
        {
            // Made from the DataTable under tbl, then SetFromCAM3D fills the part id, the parent
            // deformation link, the tooling link and the geometry columns.
            PartDeformationItem_Row row = new PartDeformationItem_Row(tbl.GetTable());
            
            row.SetFromCAM3D(partRow, partDeformationItem);
           
            return row;
        }

        public static PartDeformationItem GetCam3D(PartDeformationItem_Row row)
        {
            // The as cast returns null instead of throwing if the row ever yields another
            // ICam3DItem type.
            return row.ToCam3D() as PartDeformationItem;
        }

        public static PartDeformationItem_Table GetEmptyTable()
        {

            return new PartDeformationItem_Table(ConnexionManager.PlmMain.GetEmptyDataTable("SP_GetPartDeformationItemEmpty", ref dataAdapter));
        }

        public static PartDeformationItem_Table GetAll()
        {
 
            return new PartDeformationItem_Table(ConnexionManager.PlmMain.GetSPAll("SP_GetPartDeformationItemAll", ref dataAdapter));
        }

        public static PartDeformationItem_Table GetById(int pceId)
        {
            return new PartDeformationItem_Table(ConnexionManager.PlmMain.GetSPById("SP_GetPartDeformationItemById", "@PCE_ID", pceId, ref dataAdapter));
        }

        /// <summary>
        /// Lit les infos de déformation dans PART_DEFORMATION_ITEM à partir d'une List de Id de pièce
        /// </summary>
        /// <param name="partList"></param>
        /// <returns></returns>
        public static PartDeformationItem_Table GetFromParts(List<Microsoft.SqlServer.Server.SqlDataRecord> partList)
        {
            try
            {
                // Joins PART_DEFORMATION_ITEM to the value column of the @partList table parameter
                // on PCE_ID; DISTINCT keeps a part id given twice from doubling its items.
                string sCmdText = string.Empty;
                sCmdText = sCmdText + "SELECT DISTINCT t.* " + Environment.NewLine;
                sCmdText = sCmdText + "FROM   PART_DEFORMATION_ITEM AS t INNER JOIN " + Environment.NewLine;
                sCmdText = sCmdText + "       (        SELECT value from @partList " + Environment.NewLine;
                sCmdText = sCmdText + "       ) AS pdi ON(pdi.value = t.PCE_ID)";
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sCmdText);
                // partList is sent as the SQL Server table type numericIdTableType, so each
                // SqlDataRecord must match that type's layout.
                ConnexionManager.PlmMain.AddTableParameter(cmd, "@partList", partList, "numericIdTableType");
                SP_DataTable dt = null;
                // Fills dt through the ref argument and keeps this query's adapter, so the next
                // Save goes through it.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return new PartDeformationItem_Table(dt);
            }
            catch
            {
                throw;
            }
        }
     
    }
}
