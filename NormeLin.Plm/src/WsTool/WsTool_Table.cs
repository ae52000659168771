using ValvoNia.Base.Extensions;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.WsTool
{
    /// <summary>
    /// Table
    /// </summary>
    public class WsTool_Table : Table<WsTool_Row>
    {
        // The columns ProductionEntity_Bar (another version) reads tooling rows by: the workstation (WsTool_Row.WS_ID)
        // and the way (WSTOOL_ID_WAY: named after itself, chosen).
        public const string WSTOOL_WS = "WS_ID";
        public const string WSTOOL_ID_WAY = "WSTOOL_ID_WAY";
        // The tooling column (WsTool_Row.TOL_ID) that 053's workstation screen reads deleted tooling links by.
        public const string WSTOOL_TOL = "TOL_ID";
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dt"></param>
        public WsTool_Table(SP_DataTable dt) : base(dt)
        {
            // An empty id field name means this table has no single id column.
            sChampId = "";
        }

        /// <summary>
        /// Constructor Nouvelle table
        /// </summary>
        public WsTool_Table() : base()
        {
            sChampId = "";
        }

        /// <summary>
        /// Description de la table
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "TABLE_NAME";
            sChampId = "";
            CreateColumn(new string[] { "COLUMN_1" });
            // The key is made of two columns, which matches the empty sChampId above.
            CreateKey(new string[] { "KEY_COLUMN_1", "KEY_COLUMN_2" });
            CreateStandardColumn(new string[] { "STANDARD_COLUMN_1", "STANDARD_COLUMN_2", "STANDARD_COLUMN_3", "STANDARD_COLUMN_4" });
        }

        protected override void GoFactorySave()
        {
            WsTool_Factory.Save(this);
        }

        /// <summary>
        /// Renvoie les Id des postes des lignes supprimées
        /// </summary>
        /// <returns></returns>
        public List<int> GetListWsIdForDeletedRow()
        {
            HashSet<int> wsIds = new HashSet<int>();
            // GetDelete may return null when no rows were deleted; the result is then an empty
            // list.
            if (GetDelete() != null)
            {
                foreach (DataRow row in GetDelete().Rows)
                {
                    // Deleted rows are read through their Original version. A null id becomes 0,
                    // so 0 can appear in the list.
                    int wsId = GetColumnValue(row, "DELETED_ID_COLUMN", DataRowVersion.Original).ToInt32(0);
                    wsIds.Add(wsId);
                }
            }
            return wsIds.ToList();
        }
    }
}
