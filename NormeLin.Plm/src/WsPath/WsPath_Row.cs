/*
 * Exposes each WSP_WS_PATH column of one data row as an untyped property that reads and writes
 * through the base indexer by column name. WS_PID is reached only when the row's table has that
 * column, and that column stays read-only except inside its own setter.
 */
using NormeLin;
using System.Data;

namespace NormeLin.Plm.WsPath
{
    public partial class WsPath_Row : Row
    {
        public object WSP_ID { get { return this["WSP_ID"]; } set { this["WSP_ID"] = value; } }
        public object WSP_NAM { get { return this["WSP_NAM"]; } set { this["WSP_NAM"] = value; } }
        public object WSP_DES { get { return this["WSP_DES"]; } set { this["WSP_DES"] = value; } }
        public object WS1_ID { get { return this["WS1_ID"]; } set { this["WS1_ID"] = value; } }
        public object WS2_ID { get { return this["WS2_ID"]; } set { this["WS2_ID"] = value; } }
        public object WSP_OBL { get { return this["WSP_OBL"]; } set { this["WSP_OBL"] = value; } }
        public object WSP_LOO { get { return this["WSP_LOO"]; } set { this["WSP_LOO"] = value; } }
        public object WSP_PRM { get { return this["WSP_PRM"]; } set { this["WSP_PRM"] = value; } }
        public object WSP_TYP { get { return this["WSP_TYP"]; } set { this["WSP_TYP"] = value; } }
        public object WSP_LEN { get { return this["WSP_LEN"]; } set { this["WSP_LEN"] = value; } }
        public object WSP_VIT { get { return this["WSP_VIT"]; } set { this["WSP_VIT"] = value; } }
        public object WSP_LAT { get { return this["WSP_LAT"]; } set { this["WSP_LAT"] = value; } }
        public object WSP_LEN_MIN { get { return this["WSP_LEN_MIN"]; } set { this["WSP_LEN_MIN"] = value; } }
        public object WS_PID
        {
            get
            {
                // Rows loaded without a WS_PID column read as DBNull instead of failing on the
                // missing column.
                if (base.ContainProperty("WS_PID"))
                {
                    return this["WS_PID"];
                }
                return System.DBNull.Value;
            }
            set
            {
                // The write is skipped silently when the column is absent or the row's table is
                // not a WsPath_Table.
                if (base.ContainProperty("WS_PID"))
                {
                    WsPath_Table wsPathTable = base.Table as WsPath_Table;
                    if (wsPathTable != null)
                    {
                        ((DataTable)wsPathTable.GetTable()).Columns["WS_PID"].ReadOnly = false;
                        this["WS_PID"] = value;
                        ((DataTable)wsPathTable.GetTable()).Columns["WS_PID"].ReadOnly = true;
                    }
                }
            }
        }
        public WsPath_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public WsPath_Row(System.Data.DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {
            // The flags WSP_OBL and WSP_TYP start as N and the five numeric columns as 0; ids,
            // names and WSP_PRM are left unset.
            this.WSP_OBL = "N";
            this.WSP_TYP = "N";
            this.WSP_LOO = 0;
            this.WSP_LEN = 0;
            this.WSP_VIT = 0;
            this.WSP_LAT = 0;
            this.WSP_LEN_MIN = 0;
        }
    }
}
