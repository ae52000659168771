/*
 * Describes the MATERIAL_STRICT table to the base Table class and sends saves to
 * Material_Strict_Factory. The key is MAS_NAM, MAT_ID is the one other listed column, and the four
 * named standard columns follow.
 */
using ValvoNia.Base.Tools;

namespace NormeLin.Base.Material_Strict
{
    public class Material_Strict_Table : Table<Material_Strict_Row>
    {
        // Standard columns SetDescription hands to CreateStandardColumn (another version; the names came
        // without it). Chosen values: column names.
        private const string BASE_COL_DELETED = "DELETED";
        private const string BASE_COL_USR_ID = "USR_ID";
        private const string BASE_COL_DAT_CRE = "DATC";
        private const string BASE_COL_DAT_MOD = "DATM";

        public Material_Strict_Table(SP_DataTable dt) : base(dt) { }

        public Material_Strict_Table() { }

        public int MAS_NAM_LENGTH => 31;

        protected override void SetDescription()
        {
            nomTable = "MATERIAL_STRICT";

            CreateKey("MAS_NAM");
            sChampId = "";
            CreateColumn("MAT_ID");

            CreateStandardColumn(BASE_COL_DELETED, BASE_COL_USR_ID, BASE_COL_DAT_CRE, BASE_COL_DAT_MOD);
        }

        /// <summary>
        /// Saving therefore goes through the factory's shared adapter, the one stored by its last
        /// GetByNam or GetAll.
        /// </summary>
        protected override void GoFactorySave()
        {
            Material_Strict_Factory.Save(this);
        }

        /// <summary>
        /// The name passes through StringToRowFilter before being wrapped in single quotes in the
        /// filter. If several rows match, only the first is returned; null comes back on no match
        /// or when the row is not a Material_Strict_Row.
        /// </summary>
        public Material_Strict_Row FindMatName(string name)
        {
            var rows = SelectDataRows($"MAS_NAM = '{StringFunctions.StringToRowFilter(name)}'");
            if (rows.Length == 0)
                return null;
            return rows[0].ToSpRow() as Material_Strict_Row;
        }

    }
}
