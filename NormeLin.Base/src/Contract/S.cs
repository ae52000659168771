namespace NormeLin.Base
{
    /// <summary>
    /// Table and column names read by Contract_Table and the EmployeeMood pieces of another version,
    /// which came without this class. Values pinned by the tree: the CONTRACT table and CNT_ID,
    /// CNT_NAM, CNT_DES (Contract_Row, Contract_Factory SQL); the EMPLOYEE_MOOD names
    /// (EmployeeMood_Table.Description). The other CON values are chosen: each names its own column.
    /// </summary>
    public static class S
    {
        public static class SQL
        {
            public static class DAT
            {
                public static class CON
                {
                    public const string TABLE = "CONTRACT";
                    public const string CNT_ID = "CNT_ID";
                    public const string CNT_NAM = "CNT_NAM";
                    public const string CNT_DES = "CNT_DES";
                    // Chosen values (column names of the other version).
                    public const string TYP_ID = "TYP_ID";
                    public const string CNT_MEM = "CNT_MEM";
                    public const string CNT_COM = "CNT_COM";
                    public const string SCD_ID = "SCD_ID";
                    public const string CNT_BILL_WIHTOUT_REDUC = "CNT_BILL_WIHTOUT_REDUC";
                    public const string TCN_ID = "TCN_ID";
                    public const string SCD_ID_CREA = "SCD_ID_CREA";
                    public const string USR_ID_CREA = "USR_ID_CREA";
                    public const string CNT_DAT_CREA = "CNT_DAT_CREA";
                    public const string CNT_DAT_MODIF = "CNT_DAT_MODIF";
                }
            }

            public static class MON
            {
                public static class EmployeeMood
                {
                    /// <summary>Table read by GetSPAll and GetSPById.</summary>
                    public const string MON_EMPLOYEE_MOOD_SELECT = global::NormeLin.Base.EmployeeMood.EmployeeMood_Table.Description.Name;
                    public const string MON_EMPLOYEE_MOOD_SELECT_BY_ID = global::NormeLin.Base.EmployeeMood.EmployeeMood_Table.Description.Name;
                    public const string EMP_ID = global::NormeLin.Base.EmployeeMood.EmployeeMood_Table.Description.Fields.EMP_ID;
                    public const string EMD_DAT = global::NormeLin.Base.EmployeeMood.EmployeeMood_Table.Description.Fields.EMD_DAT;
                    public const string EMD_MOOD = global::NormeLin.Base.EmployeeMood.EmployeeMood_Table.Description.Fields.EMD_MOOD;
                }
            }
        }
    }
}
