/*
 * Maps rows of the PART_BREAK database table to CAM3D part breaks and back. PartBreak_Table
 * declares the columns and key, PartBreak_Row exposes them as properties and converts in both
 * directions, and PartBreak_Factory loads and saves tables through ConnexionManager.PlmMain. Every
 * load method writes its data adapter into one static field that Save reads, so a table must be
 * loaded before it is saved, and the most recent load decides which adapter Save uses.
 * SetFromCAM3D fills a row from a break, and ToCam3D rebuilds a break from a row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.SqlServer.Server;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.PartBreak
{
    public class PartBreak_Table : Table<PartBreak_Row>
    {
        public const string Name = "PART_BREAK";

        public PartBreak_Table(SP_DataTable dt) : base(dt) { }  

        public PartBreak_Table() : base() { }  

        /// <summary>
        /// The key is PCE_ID plus PBK_ORD, which lets one part carry several breaks, each with its
        /// own order value.
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = PartBreak_Table.Name;
            base.CreateColumn("PBK_TYPE", "PBK_SIDE", "PBK_WEB_ANGLE", "PBK_FLANGE_ANGLE", "PBK_STATUS");
            base.CreateStandardColumn("PCE_ID", "PBK_ORD", "C_DATE", "U_DATE");
            base.CreateKey("PCE_ID", "PBK_ORD");
        }

        protected override void GoFactorySave()
        {
            PartBreak_Factory.Save(this);
        }
    }

    public static class PartBreak_Factory
    {
        /// <summary>
        /// Each GetEmptyTable, GetAll, GetById or GetFromParts call replaces this adapter, and Save
        /// reads it, so saving an older table uses whichever adapter the last load left here.
        /// </summary>
        static System.Data.Common.DbDataAdapter _dataAdapter;

        public static void Save(PartBreak_Table brkTable)
        {
            ConnexionManager.PlmMain.SaveTable(_dataAdapter, brkTable);
        }

        public static int NbRows()
        {
            return ConnexionManager.PlmMain.GetRowCount("PART_BREAK");
        }

        public static void DeleteById(int pceId)
        {
            ConnexionManager.PlmMain.DeleteById("PART_BREAK", "SP_DELETE_ALL_PART_BREAK_BY_ID", pceId);
        }

        /// <summary>
        /// The new row is built on the DataTable of the table passed in and then filled from the
        /// part and the break.
        /// </summary>
        public static PartBreak_Row GetDataRow(SOLVEVAN_Table tbl, Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartBreak partBreak)
        {
            PartBreak_Row brkRow = new PartBreak_Row(tbl.GetTable());
            brkRow.SetFromCAM3D(partRow, partBreak);
            return brkRow;
        }

        /// <summary>
        /// Delegates to the row's ToCam3D and casts the ICam3DItem result back to a PartBreak.
        /// </summary>
        public static ValvoNia.Cad.Cam3D.Toolings.PartBreak GetCam3D(PartBreak_Row row)
        {
            return (ValvoNia.Cad.Cam3D.Toolings.PartBreak)row.ToCam3D();
        }


        public static PartBreak_Table GetEmptyTable()
        {
            return new PartBreak_Table(ConnexionManager.PlmMain.GetEmptyDataTable("SP_GET_PART_BREAK_EMPTY_TABLE", out _dataAdapter));
        }

        public static PartBreak_Table GetAll()
        {
            return new PartBreak_Table(ConnexionManager.PlmMain.GetSPAll("SP_GET_ALL_PART_BREAK", out _dataAdapter));
        }

        public static PartBreak_Table GetById(int pceId)
        {
            return new PartBreak_Table(ConnexionManager.PlmMain.GetSPById("PART_BREAK", "SP_GET_ALL_PART_BREAK_BY_ID", pceId, out _dataAdapter, null));
        }

        /// <summary>
        /// Fetches the breaks of many parts in one round trip by joining PART_BREAK on a
        /// PartListUDT table parameter keyed by PCE_ID, then keeps the resulting adapter for Save.
        /// Failures are rethrown as a plain Exception whose message carries the original message
        /// and stack trace.
        /// </summary>
        public static PartBreak_Table GetFromParts(List<SqlDataRecord> partList)
        {
            System.Data.Common.DbCommand dbCmd = null;
            PartBreak_Table brkTable = null;
            SP_DataTable dt = null;
            try
            {
                string cmdText = string.Empty;
                cmdText = "SELECT *" + Environment.NewLine;
                cmdText += "FROM PART_BREAK PBT" + Environment.NewLine;
                cmdText += "INNER JOIN @PART_LIST PLI" + Environment.NewLine;
                cmdText += "ON PBT.PCE_ID = PLI.PCE_ID" + Environment.NewLine;

                dbCmd = ConnexionManager.PlmMain.GetCommand(cmdText);
                ConnexionManager.PlmMain.AddTableParameter(dbCmd, "@PART_LIST", partList, "PartListUDT");

                // Unlike the block tooling query, this call passes an extra false argument.
                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, out dt, false);

                brkTable = new PartBreak_Table(dt);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + " - " + e.StackTrace);
            }
            return brkTable;
        }
    }

    public class PartBreak_Row : Row, SOLVEVAN_Cam3DItem
    {
        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
            set { this["PCE_ID"] = value; }
        }

        /// <summary>
        /// Despite its name, this property reads and writes the PBK_ORD key column.
        /// </summary>
        public object PBT_ORD
        {
            get { return this["PBK_ORD"]; }
            set { this["PBK_ORD"] = value; }
        }

        public object BRK_TYPE
        {
            get { return this["PBK_TYPE"]; }
            set { this["PBK_TYPE"] = value; }
        }

        public object BRK_SIDE
        {
            get { return this["PBK_SIDE"]; }
            set { this["PBK_SIDE"] = value; }
        }

        public object BRK_WEB_ANGLE
        {
            get { return this["PBK_WEB_ANGLE"]; }
            set { this["PBK_WEB_ANGLE"] = value; }
        }

        public object BRK_FLANGE_ANGLE
        {
            get { return this["PBK_FLANGE_ANGLE"]; }
            set { this["PBK_FLANGE_ANGLE"] = value; }
        }

        public object BRK_STATUS
        {
            get { return this["PBK_STATUS"]; }
            set { this["PBK_STATUS"] = value; }
        }
        public PartBreak_Row(DataRow dtRow) : base(dtRow) { }

        public PartBreak_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// The angles start at 0, the order at -1, the type at Flange, the side at RIGHT and the
        /// status at NEW.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.PBT_ORD = -1;
            this.BRK_TYPE = PartBreakType.Flange;
            this.BRK_SIDE = PartBreakSide.RIGHT;
            this.BRK_WEB_ANGLE = 0;
            this.BRK_FLANGE_ANGLE = 0;
            this.BRK_STATUS = ToolingStatus.NEW;
        }

        /// <summary>
        /// The part supplies PCE_ID, and the break's Id becomes the order half of the key.
        /// </summary>
        public void SetFromCAM3D(Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartBreak partBreak)
        {
            this.PCE_ID = partRow.PCE_ID;
            this.BRK_TYPE = partBreak.Type;
            this.BRK_SIDE = partBreak.Side;
            this.BRK_WEB_ANGLE = partBreak.WebAngle;
            this.PBT_ORD = partBreak.Id;
            this.BRK_FLANGE_ANGLE = partBreak.FlangeAngle;
            this.BRK_STATUS = partBreak.Status;
        }

        /// <summary>
        /// Rebuilds a break from the stored column values.
        /// </summary>
        public ICam3DItem ToCam3D(params object[] args)
        {
            ValvoNia.Cad.Cam3D.Toolings.PartBreak partBreak = new ValvoNia.Cad.Cam3D.Toolings.PartBreak();
            int id = ObjectExtensions.ToInt32(this.PBT_ORD, 0);
            // Enum.Parse accepts either a member name or a numeric string, so a stored "Flange" or
            // its number both convert, while text that matches no member throws.
            PartBreakType type = (PartBreakType)System.Enum.Parse(typeof(PartBreakType), this.BRK_TYPE.ToString());
            PartBreakSide side = (PartBreakSide)System.Enum.Parse(typeof(PartBreakSide), this.BRK_SIDE.ToString());
            // Angles stay 0 when the column is null or DBNull, or when its text fails to parse.
            // For example, a web angle of 12.5 written by SetFromCAM3D gives "12.5" and returns
            // 12.5 under the same culture, while "abc" leaves 0.
            double webAngle = 0;
            if (!CompareFunctions.NullOrDbNull(this.BRK_WEB_ANGLE))
                double.TryParse(this.BRK_WEB_ANGLE.ToString(), out webAngle);
            double flangeAngle = 0;
            if (!CompareFunctions.NullOrDbNull(this.BRK_FLANGE_ANGLE))
                double.TryParse(this.BRK_FLANGE_ANGLE.ToString(), out flangeAngle);
            // Status is parsed like type and side, so it has to hold a valid ToolingStatus name or
            // number.
            ToolingStatus status = (ToolingStatus)System.Enum.Parse(typeof(ToolingStatus), this.BRK_STATUS.ToString());

            partBreak.Id = id;
            partBreak.Type = type;
            partBreak.Side = side;
            partBreak.WebAngle = webAngle;
            partBreak.FlangeAngle = flangeAngle;
            partBreak.Status = status;

            return partBreak;
        }
    }
}
