using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.WsPath
{
    /// <summary>
    /// Typed table of workstation paths. Each path links a start workstation (WS1_*) to an end
    /// workstation (WS2_*).
    /// </summary>
    public class WsPath_Table : Table<WsPath_Row>
    {
        /// <summary>Column names that the workstation path view reads (WS1_INSIDE and WS2_INSIDE: named after themselves, chosen).</summary>
        public static class Col
        {
            public const string WS1_ID_COL = "WS1_ID";
            public const string WS2_ID_COL = "WS2_ID";
            public const string WS1_INSIDE_COL = "WS1_INSIDE";
            public const string WS2_INSIDE_COL = "WS2_INSIDE";
        }

        /// <summary>
        /// A table loaded from the database uses WSP_ID as its id field.
        /// </summary>
        public WsPath_Table(SP_DataTable dt)
            :
        base(dt)
        {
            sChampId = "WSP_ID";
        }

        /// <summary>
        /// A table built empty uses the key column ID, matching the key declared in SetDescription.
        /// </summary>
        public WsPath_Table()
        {
            sChampId = "ID";
        }

        /// <summary>
        /// Maximum length of WSP_NAM, for callers that validate or truncate input.
        /// </summary>
        public static int WSP_NAM_LENGTH
        {
            get { return 15; }
        }

        /// <summary>
        /// Maximum length of WSP_DES.
        /// </summary>
        public static int WSP_DES_LENGTH
        {
            get { return 31; }
        }

        protected override void SetDescription()
        {
            nomTable = "WSP_WS_PATH";
            base.CreateStandardColumn(new string[]
            {
                "WSP_ID",
                "WSP_NAM",
                "WSP_DES",
                "WSP_PRM"
            });
            // These are created as plain columns, not standard ones. The WS1_* and WS2_* values
            // describe the two ends of the path.
            base.CreateColumn(new string[]
            {
                "WS1_ID",
                "WS1_NAM",
                "WS1_DES",
                "WS1_CAT",
                "WS2_ID",
                "WS2_NAM",
                "WS2_DES",
                "WS2_CAT",
                "WSP_OBL",
                "WSP_LOO",
                "WSP_TYP",
                "TIMESTAMP"
            });
            base.CreateKey(new string[]
            {
                "ID"
            });
            // This overrides the id field to ID after the columns are described.
            this.sChampId = "ID";
        }

        /// <summary>
        /// Saving goes through the factory, so it uses the data adapter from the factory's most
        /// recent load.
        /// </summary>
        protected override void GoFactorySave()
        {
            WsPath_Factory.Save(this);
        }

        /// <summary>
        /// Returns true as soon as one modified row is found for which IsFieldUpdate reports true
        /// on WSP_OBL. Rows that are null or not Modified are skipped. An empty table returns
        /// false.
        /// </summary>
        public bool IsObligatoryLinkUpdate()
        {
            bool result = false;
            for (int i = 0; i < this.Count; i++)
            {
                WsPath_Row wsPath_Row = this[i];
                if (wsPath_Row != null && wsPath_Row.State == DataRowState.Modified && base.IsFieldUpdate(wsPath_Row.DataRow, "WSP_OBL"))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
    }
}
