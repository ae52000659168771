/*
 * Reads and writes PART_DEFORMATION rows and converts between those rows and CAM3D PartDeformation
 * objects. Each read (GetEmptyTable, GetAll, GetById, GetFromParts) wraps the returned
 * SP_DataTable in a PartDeformation_Table and keeps the adapter it produced in one static field.
 * Save hands that same adapter to SaveTable, so a table is saved after a read from this class and
 * before another read replaces the adapter. NbRows and DeleteById call their stored procedures
 * directly and leave the adapter as it is, while GetDataRow and GetCam3D leave the field mapping
 * to PartDeformation_Row.
 */
using System.Collections.Generic;
using System.Data.Common;
using System;
using NormeLin.Plm.Part;
using ValvoNia.Cad.Cam3D.PartData;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.PartDeformation
{
    using PartDeformation = ValvoNia.Cad.Cam3D.PartData.PartDeformation;

    public static class PartDeformation_Factory
    {
        /// <summary>
        /// Shared by every caller of this static class and overwritten by each read, so it only
        /// ever holds the adapter of the latest read.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// maj des données dans PART_DEFORMATION
        /// </summary>
        /// <param name="pdefTable"></param>
        public static void Save(PartDeformation_Table pdefTable)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, pdefTable);
        }

        public static int NbRows()
        {
           return ConnexionManager.PlmMain.GetRowCount("SP_GetPartDeformationAll");
        }

        /// <summary>
        /// Efface un enregistrement de PART_DEFORMATION
        /// </summary>
        /// <param name="pceId"></param>
        public static void DeleteById(int pceId)
        {
            ConnexionManager.PlmMain.DeleteById("SP_DeletePartDeformationById", "@PCE_ID", pceId);
        }

        /// <summary>
        /// Convertit une ligne PartDeformation en une entrée de la table PART_DEFORMATION
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="partRow"></param>
        /// <param name="partDeformation"></param>
        /// <returns></returns>
        public static PartDeformation_Row GetDataRow(SOLVEVAN_Table tbl, Part_Base_Row partRow, PartDeformation partDeformation)
        {
            // Built from the DataTable under tbl, then filled by SetFromCAM3D with PCE_ID from the
            // part row and PDEF_ORD and PDEF_STATE from the deformation.
            PartDeformation_Row row = new PartDeformation_Row(tbl.GetTable());

            row.SetFromCAM3D(partRow, partDeformation);
           
            return row;
        }

        public static PartDeformation GetCam3D(PartDeformation_Row row)
        {
            // The as cast gives null instead of throwing if ToCam3D returns any other ICam3DItem
            // type.
            return row.ToCam3D() as PartDeformation;
        }

        public static PartDeformation_Table GetEmptyTable()
        {

            return new PartDeformation_Table(ConnexionManager.PlmMain.GetEmptyDataTable("SP_GetPartDeformationEmpty", ref dataAdapter));
        }

        public static PartDeformation_Table GetAll()
        {
 
            return new PartDeformation_Table(ConnexionManager.PlmMain.GetSPAll("SP_GetPartDeformationAll", ref dataAdapter));
        }

        public static PartDeformation_Table GetById(int pceId)
        {
            return new PartDeformation_Table(ConnexionManager.PlmMain.GetSPById("SP_GetPartDeformationById", "@PCE_ID", pceId, ref dataAdapter));
        }

        /// <summary>
        /// Lit les infos de déformation dans PART_DEFORMATION à partir d'une List de Id de pièce
        /// </summary>
        /// <param name="partList"></param>
        /// <returns></returns>
        public static PartDeformation_Table GetFromParts(List<Microsoft.SqlServer.Server.SqlDataRecord> partList)
        {
            try
            {
                // The text joins PART_DEFORMATION to the table-valued parameter @partList, whose
                // value column holds part ids; DISTINCT drops repeats, so a part id listed twice
                // does not return its deformations twice.
                string sCmdText = string.Empty;
                sCmdText = sCmdText + "SELECT DISTINCT t.* " + Environment.NewLine;
                sCmdText = sCmdText + "FROM   PART_DEFORMATION AS t INNER JOIN " + Environment.NewLine;
                sCmdText = sCmdText + "       (        SELECT value PCE_ID from @partList " + Environment.NewLine;
                sCmdText = sCmdText + "       ) AS ppdef ON(ppdef.PCE_ID = t.PCE_ID)";
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sCmdText);
                // partList goes in as a structured parameter of the SQL Server type
                // numericIdTableType, so each SqlDataRecord has to match that type's column
                // layout.
                ConnexionManager.PlmMain.AddTableParameter(cmd, "@partList", partList, "numericIdTableType");
                SP_DataTable dt = null;
                // Runs the command, fills dt through the ref argument and keeps the returned
                // adapter, so the next Save goes through the adapter of this query.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return new PartDeformation_Table(dt);
            }
            catch
            {
                throw;
            }
        }
     
    }
}
