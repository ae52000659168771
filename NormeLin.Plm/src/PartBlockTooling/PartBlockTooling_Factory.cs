/*
 * Maps rows of the PART_BLOCK_TOOLING database table to and from CAM3D part toolings.
 * PartBlockTooling_Table declares the columns and the key, PartBlockTooling_Row exposes those
 * columns as properties, and PartBlockTooling_Factory loads tables through
 * ConnexionManager.PlmMain and saves them back. Every load method stores its data adapter in one
 * static field that Save reuses, so a table has to be loaded through a factory method before it is
 * saved. A later load replaces the adapter that any earlier table would save with.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.SqlServer.Server;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.PartBlockTooling
{
    /// <summary>
    /// The key is PCE_ID plus PBT_ORD, so one part can hold several block toolings, each told apart
    /// by its order value.
    /// </summary>
    public class PartBlockTooling_Table : Table<PartBlockTooling_Row>
    {
        public const string Name = "PART_BLOCK_TOOLING";
        public PartBlockTooling_Table(SP_DataTable dt) : base(dt) { }
        public PartBlockTooling_Table() : base() { }

        /// <summary>
        /// The property PBT_ORI reads and writes the column named ORI declared here, not a column
        /// called PBT_ORI.
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = PartBlockTooling_Table.Name;
            base.CreateColumn("PBT_TYPE", "ORI");
            base.CreateStandardColumn("PCE_ID", "PBT_ORD", "C_DATE", "U_DATE");
            base.CreateKey("PCE_ID", "PBT_ORD");
            
        }

        /// <summary>
        /// Routes the base class save to the factory, which uses the shared static adapter.
        /// </summary>
        protected override void GoFactorySave()
        {
            PartBlockTooling_Factory.Save(this);
        }
    }

    public static class PartBlockTooling_Factory
    {
        /// <summary>
        /// Shared by every table this factory returns and overwritten by each load call, so Save
        /// always works with the adapter from the latest load.
        /// </summary>
        static System.Data.Common.DbDataAdapter _dataAdapter;

        /// <summary>
        /// If no load method has run yet, the adapter passed here is still unset.
        /// </summary>
        public static void Save(PartBlockTooling_Table pbtTable)
        {
            ConnexionManager.PlmMain.SaveTable(_dataAdapter, pbtTable);
        }

        public static int NbRows()
        {
            return ConnexionManager.PlmMain.GetRowCount("PART_BLOCK_TOOLING");
        }

        public static void DeleteById(int pceId)
        {
            ConnexionManager.PlmMain.DeleteById("PART_BLOCK_TOOLING", "SP_DELETE_ALL_PART_BLOCK_TOOLING_BY_ID", pceId);
        }

        public static PartBlockTooling_Table GetEmptyTable()
        {
            return new PartBlockTooling_Table(ConnexionManager.PlmMain.GetEmptyDataTable("SP_GET_PART_BLOCK_TOOLING_EMPTY_TABLE", out _dataAdapter));
        }

        /// <summary>
        /// Builds the row against the DataTable of the given table and fills it from the part and
        /// the tooling.
        /// </summary>
        public static PartBlockTooling_Row GetDataRow(SOLVEVAN_Table tbl, Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartTooling partTooling)
        {
            PartBlockTooling_Row pblRow = new PartBlockTooling_Row(tbl.GetTable());
            pblRow.SetFromCAM3D(partRow, partTooling);
            return pblRow;
        }

        public static PartBlockTooling_Table GetAll()
        {
            return new PartBlockTooling_Table(ConnexionManager.PlmMain.GetSPAll("SP_GET_ALL_PART_BLOCK_TOOLING", out _dataAdapter));
        }

        public static PartBlockTooling_Table GetById(int pceId)
        {
            return new PartBlockTooling_Table(ConnexionManager.PlmMain.GetSPById("PART_BLOCK_TOOLING", "SP_GET_ALL_PART_BLOCK_TOOLING_BY_ID", pceId, out _dataAdapter, null));
        }

        /// <summary>
        /// Loads the block toolings of several parts in one query by joining the table on a
        /// table-valued parameter.
        /// </summary>
        public static PartBlockTooling_Table GetFromParts(List<SqlDataRecord> partList)
        {
            System.Data.Common.DbCommand dbCmd = null;
            PartBlockTooling_Table pblTable = null;
            SP_DataTable dt = null;
            try
            {
                string cmdText = "SELECT *" + Environment.NewLine;
                cmdText += "FROM PART_BLOCK_TOOLING PBT" + Environment.NewLine;
                // @PART_LIST is bound below as a PartListUDT table parameter, and each record is
                // matched on PCE_ID.
                cmdText += "INNER JOIN @PART_LIST PLI" + Environment.NewLine;
                cmdText += "ON PBT.PCE_ID = PLI.PCE_ID" + Environment.NewLine;

                dbCmd = ConnexionManager.PlmMain.GetCommand(cmdText);
                ConnexionManager.PlmMain.AddTableParameter(dbCmd, "@PART_LIST", partList, "PartListUDT");
                // The adapter from this query replaces the shared one, so a following Save uses
                // it.
                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, out dt);

                pblTable = new PartBlockTooling_Table(dt);
            }
            catch (Exception e)
            {
                // Any failure comes out as a plain Exception whose message holds the original
                // message followed by its stack trace.
                throw new Exception(e.Message + " - " + e.StackTrace);
            }

            return pblTable;
        }
    }

    public class PartBlockTooling_Row : Row, SOLVEVAN_Cam3DItem
    {
        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
            set { this["PCE_ID"] = value; }
        }

        public object PBT_ORD
        {
            get { return this["PBT_ORD"]; }
            set { this["PBT_ORD"] = value; }
        }

        public object PBT_TYPE
        {
            get { return this["PBT_TYPE"]; }
            set { this["PBT_TYPE"] = value; }
        }

        public object PBT_ORI
        {
            get { return this["ORI"]; }
            set { this["ORI"] = value; }
        }

        public PartBlockTooling_Row(DataRow dtRow) : base(dtRow) { }

        public PartBlockTooling_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// Order starts at -1, origin at WEB and type at BLOCK until SetFromCAM3D overwrites them.
        /// </summary>
        public override void SetDefaultValue()
        {
            PBT_ORD = -1;
            PBT_ORI = ToolingOrigin.WEB;
            PBT_TYPE = ToolingType.BLOCK;
        }

        /// <summary>
        /// The part supplies the key's PCE_ID, and the tooling supplies the order through its Id,
        /// along with its type and origin.
        /// </summary>
        public void SetFromCAM3D(Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartTooling partTooling)
        {
            PCE_ID = partRow.PCE_ID;

            PBT_TYPE = partTooling.ToolingType;
            PBT_ORD = partTooling.Id;
            PBT_ORI = partTooling.Origin;
        }

        public ICam3DItem ToCam3D(params object[] args)
        {
            return null;
        }
    }
}
