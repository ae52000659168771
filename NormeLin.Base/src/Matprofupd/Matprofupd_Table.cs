/*
 * Describes the MATPROFUPD table to the base Table class, routes saves to Matprofupd_Factory on
 * the default connection, and finds the first row that matches an id and company pair.
 */
namespace NormeLin.Base.Matprofupd
{
    public class Matprofupd_Table : Table<Matprofupd_Row>
    {
        public Matprofupd_Table(SP_DataTable dt) : base(dt) { }

        public Matprofupd_Table() { }

        protected override void SetDescription()
        {
            nomTable = "MATPROFUPD";

            // All six columns form the key, so MPU_PDS and MPU_CNT are part of row identity. No
            // further columns are listed, and CreateStandardColumn gets no names, unlike in
            // Material_Strict_Table.
            CreateKey("MAT_ID", "PRF_ID", "PRD_ID", "CPY_ID", "MPU_PDS", "MPU_CNT");
            sChampId = "";
            CreateColumn();

            CreateStandardColumn();
        }

        protected override void GoFactorySave()
        {
            // Passing null makes Save use ConnexionManager.Default together with the adapter from
            // the factory's last load.
            Matprofupd_Factory.Save(this, null);
        }

        /// <summary>
        /// The integer ids are interpolated straight into the filter, so no quoting is needed. When
        /// several rows match, only the first is returned; null comes back on no match or when the
        /// row is not a Matprofupd_Row.
        /// </summary>
        public Matprofupd_Row FindMatIdCpyId(int matId, int cpyId)
        {
            var rows = SelectDataRows($"MAT_ID = {matId} And CPY_ID = {cpyId}");
            if (rows.Length == 0)
                return null;
            return rows[0].ToSpRow() as Matprofupd_Row;
        }

        public Matprofupd_Row FindPrfIdCpyId(int prfId, int cpyId)
        {
            var rows = SelectDataRows($"PRF_ID = {prfId} And CPY_ID = {cpyId}");
            if (rows.Length == 0)
                return null;
            return rows[0].ToSpRow() as Matprofupd_Row;
        }
        public Matprofupd_Row FindPrdIdCpyId(int prdId, int cpyId)
        {
            var rows = SelectDataRows($"PRD_ID = {prdId} And CPY_ID = {cpyId}");
            if (rows.Length == 0)
                return null;
            return rows[0].ToSpRow() as Matprofupd_Row;
        }

        /// <summary>
        /// These constants repeat the column names and the table name that SetDescription uses, for
        /// callers that need them as strings.
        /// </summary>
        public static class Description
        {
            public static class Fields
            {
                public const string MAT_ID = "MAT_ID";
                public const string PRF_ID = "PRF_ID";
                public const string PRD_ID = "PRD_ID";
                public const string CPY_ID = "CPY_ID";
                public const string MPU_PDS = "MPU_PDS";
                public const string MPU_CNT = "MPU_CNT";
            }
            public const string Name = "MATPROFUPD";
        }
    }
}
