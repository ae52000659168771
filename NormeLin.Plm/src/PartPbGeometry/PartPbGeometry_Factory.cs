/*
 * Loads, counts, deletes and saves PART_PB_GEOMETRY rows through the shared PlmMain connection,
 * and converts single rows to and from CAM3D part errors. Every loader (GetEmptyTable, GetAll,
 * GetById, GetFromParts, GetByComId) stores its data adapter in one static field, and Save writes
 * back through that field. A table must therefore be saved before another load replaces the
 * adapter, and Save needs some load to have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using ValvoNia.Base;
using Microsoft.SqlServer.Server;

using SpPart = NormeLin.Plm.Part;
using LeCam3D = ValvoNia.Cad.Cam3D.PartData;

namespace NormeLin.Plm.PartPbGeometry
{
    // Accessible par Factory sur les Tables spécifiques
    public static class PartPbGeometry_Factory
    {
        /// <summary>
        /// Shared by all loaders and Save; each load overwrites it, so only the most recently
        /// loaded table is saved with a matching adapter.
        /// </summary>
        private static DbDataAdapter da;

        public static void Save(PartPbGeometry_Table pbgTable)
        {
            ConnexionManager.PlmMain.SaveTable(da, pbgTable);
        }

        public static int NbRows()
        {
            return (ConnexionManager.PlmMain.GetRowCount("PART_PB_GEOMETRY"));
        }

        /// <summary>
        /// Removes every geometry row of the part, since the key pairs PCE_ID with PBG_ORD and one
        /// part can own several rows.
        /// </summary>
        public static void DeleteById(int pceId)
        {
            ConnexionManager.PlmMain.DeleteById(
                "delete FROM PART_PB_GEOMETRY WHERE PCE_ID=@PCE_ID",
                "@PCE_ID", pceId);
        }

        /// <summary>
        /// The row takes its schema from tbl's underlying table, then SetFromCAM3D fills it from
        /// the part row and the CAM3D error.
        /// </summary>
        public static PartPbGeometry_Row GetDataRow(SOLVEVAN_Table tbl, SpPart.Part_Base_Row partRow, LeCam3D.PartError partError)
        {
            var newRow = new PartPbGeometry_Row(tbl.GetTable());
            newRow.SetFromCAM3D(partRow, partError);
            return newRow;
        }

        /// <summary>
        /// The ToCam3D result is cast directly, so a result that is not a PartError throws
        /// InvalidCastException.
        /// </summary>
        public static LeCam3D.PartError GetCam3D(PartPbGeometry_Row row)
        {
            return (LeCam3D.PartError) row.ToCam3D();
        }

        public static PartPbGeometry_Table GetEmptyTable()
        {
            // The column list includes USR_ID and PBG_DAT, so the empty table has columns that
            // SetDescription does not declare.
            return new PartPbGeometry_Table(
                ConnexionManager.PlmMain.GetEmptyDataTable("select PCE_ID, PBG_ORD, PBT_ORD, PBG_SRC, PBG_TYP, PBG_DET, PBG_MSG, USR_ID, PBG_DAT from PART_PB_GEOMETRY", ref da)
            );
        }

        public static PartPbGeometry_Table GetAll()
        {
            return new PartPbGeometry_Table(ConnexionManager.PlmMain.GetSPAll("spGetAll_PartPbGeometry_Table", ref da));
        }

        public static PartPbGeometry_Table GetById(int pceId)
        {
            return new PartPbGeometry_Table(ConnexionManager.PlmMain.GetSPById("spGetByIdPartPbGeometry_Table", "PCE_ID", pceId, ref da));
        }

        public static PartPbGeometry_Table GetFromParts(List<SqlDataRecord> partList)
        {
            DbCommand cmd=null;
            SP_DataTable dt=null;
            PartPbGeometry_Table tbl=null;
            try
            {
                // The batch copies the table-valued parameter into a local IdPartList variable and
                // joins it on pce_id, returning each geometry row whose part id is in partList;
                // parts with no rows add nothing.
                string query = string.Empty;

                query += "DECLARE @idPartList IdPartList;" + System.Environment.NewLine;
                query += "Delete FROM @idPartList;" + System.Environment.NewLine;

                query += "Insert Into @idPartList Select * from @ParamIdList;" + System.Environment.NewLine;

                query += "Select pg.* from [PART_PB_GEOMETRY] pg JOIN @idPartList ipl ON pg.pce_id=ipl.id;" + System.Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                // partList is sent as a dbo.IdPartList table parameter; an empty list joins to
                // nothing and yields an empty table.
                ConnexionManager.PlmMain.AddTableParameter(cmd, "@ParamIdList", partList, "dbo.IdPartList");

                // Replaces the shared adapter, so a later Save targets this result.
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

                tbl = new PartPbGeometry_Table(dt);
            }
            catch
            {
                // As in GetByComId, failures are rethrown here.
                throw;
            }

            return tbl;
        }

        public static PartPbGeometry_Table GetByComId(int comId)
        {
            DbCommand cmd=null;
            SP_DataTable dt=null;
            PartPbGeometry_Table tbl=null;
            try
            {
                string query = "spSelPbG_FromComId";
        
                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "COM_ID", comId);

                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

                tbl = new PartPbGeometry_Table(dt);

            }
            catch
            {
                // Any failure is rethrown to the caller.
                throw;
            }
            
            return tbl;
        }   
    }
}
