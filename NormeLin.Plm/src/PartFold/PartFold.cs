/*
 * Defines the PART_FOLD table and the factory that reads and writes it through
 * ConnexionManager.PlmMain. Each loader (GetEmptyTable, GetAll, GetById, GetFromParts) wraps the
 * returned data table in a PartFold_Table and stores the adapter it received in the static field.
 * Save later writes a table back through that adapter, so a load must come before a save.
 * GetDataRow and GetCam3D convert between single rows and CAM 3D PartFold toolings through
 * PartFold_Row.
 */
using System.Data.Common;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using NormeLin.Plm.Part;
using Microsoft.SqlServer.Server;

namespace NormeLin.Plm.PartFold
{
    public class PartFold_Table : Table<PartFold_Row>
    {
        public const string Name = "PART_FOLD";

        public PartFold_Table(SP_DataTable dt) : base(dt)
        {
        }
        
        public PartFold_Table()
        {
        }

        protected override void SetDescription()
        {
            nomTable = "PART_FOLD";
            CreateStandardColumn("DATE_SAIS", "USER_SAIS", "DATE_MOD", "USER_MOD");
            CreateKey("PCE_ID", "PBT_ORD");
            CreateColumn("FLD_TYPE", "FLD_GEO", "FLD_RADIUS", "FLD_ANGLE", "FLD_STATUS", "FLD_PLANE");
        }

        protected override void GoFactorySave() => PartFold_Factory.Save(this);
    }

    /// <summary>
    /// Loads, counts, deletes and saves PART_FOLD rows; the shared adapter dataAdapter is set by each
    /// loader and used by Save.
    /// </summary>
    public static class PartFold_Factory
    {
        /// <summary>
        /// Holds only the adapter of the most recent load, which any later load replaces; it stays
        /// null until the first load.
        /// </summary>
        static DbDataAdapter dataAdapter;

        /// <summary>
        /// Uses whatever adapter the last loader left, which is not necessarily the one that
        /// produced fldTable.
        /// </summary>
        public static void Save(PartFold_Table fldTable)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, fldTable);
        }

        public static int NbRows()
        {
            return ConnexionManager.PlmMain.GetRowCount(PartFold_Table.Name);
        
        }

        /// <summary>
        /// Deletes every fold row whose PCE_ID equals pceId.
        /// </summary>
        public static void DeleteById(int pceId)
        {
            ConnexionManager.PlmMain.DeleteById("PART_FOLD", "PCE_ID", pceId);
        }

        /// <summary>
        /// The row is created against tbl's data table, so it carries that schema, and is then
        /// filled from partFold.
        /// </summary>
        public static PartFold_Row GetDataRow(SOLVEVAN_Table tbl, Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartFold partFold)
        {
            var row = new PartFold_Row(tbl.GetTable());
            row.SetFromCAM3D(partRow, partFold);
            return row;
        }
        
        /// <summary>
        /// The cast holds because PartFold_Row.ToCam3D builds a PartFold.
        /// </summary>
        public static ValvoNia.Cad.Cam3D.Toolings.PartFold GetCam3D(PartFold_Row row) => (ValvoNia.Cad.Cam3D.Toolings.PartFold) row.ToCam3D();

        public static PartFold_Table GetEmptyTable()
        {
            return new PartFold_Table(ConnexionManager.PlmMain.GetEmptyDataTable(PartFold_Table.Name, out dataAdapter));
        }

        public static PartFold_Table GetAll()
        {
            return new PartFold_Table(ConnexionManager.PlmMain.GetSPAll("[PART].[PART_FOLD_GET_ALL]", out dataAdapter));   
        }
        
        public static PartFold_Table GetById(int pceId)
        {
            return new PartFold_Table(ConnexionManager.PlmMain.GetSPById("[PART].[PART_FOLD_GET_BY_ID]", "@PCE_ID", pceId, out dataAdapter, ""));   
        }

        public static PartFold_Table GetFromParts(List<SqlDataRecord> partList)
        {
            SP_DataTable dt=null;
            DbCommand cmd;
            try
            {
                string cd = string.Empty;
                cd += "SELECT * FROM PART.PART_FOLD INNER JOIN" + System.Environment.NewLine;
                cd += "(SELECT * FROM @partList)agg" + System.Environment.NewLine;
                cd += "ON agg.PCE_ID=PART.PART_FOLD.PCE_ID" + System.Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(cd);
                ConnexionManager.PlmMain.AddTableParameter(cmd, "@partList", partList, "[PARCELAS_LIST]");
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            }
            catch {
                // Rethrows with the original stack, so nothing is returned; if the adapter call
                // itself failed, dataAdapter keeps its earlier value.
                throw;
            }
            return new PartFold_Table(dt);
        }

    }
}
