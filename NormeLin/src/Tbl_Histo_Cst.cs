namespace NormeLin
{
    namespace Tbl_Histo
    {
        /// <summary>
        /// Names of the TBL_HISTO table and its key column.
        /// </summary>
        public static class Tbl_Histo_Cst
        {
            public const string sNomTable = "TBL_HISTO";
            public const string sTBH_ID = "TBH_ID";
        }
    }

    namespace Tbl_Histo_Det
    {
        /// <summary>
        /// Column names of the TBL_HISTO_DET table (the same names Tbl_Histo_Det_Table gives).
        /// </summary>
        public static class Tbl_Histo_Det_Cst
        {
            public const string sTBH_ID = "TBH_ID";
            public const string sTHR_REV = Tbl_Histo_Det_Table.THR_REV;
            public const string sTHD_FIELD = Tbl_Histo_Det_Table.THD_FIELD;
            public const string sTHD_INT = Tbl_Histo_Det_Table.THD_INT;
            public const string sTHD_STR = Tbl_Histo_Det_Table.THD_STR;
            public const string sTHD_DATE = Tbl_Histo_Det_Table.THD_DATE;
        }
    }
}
