namespace NormeLin.Plm.EmployeeActivity
{
    /// <summary>
    /// Column names of the employee-activity rows and their revision rows (the table's own ones are those of
    /// EmployeeActivity_Table.Description.Fields).
    /// </summary>
    internal static class Cst_DorrevikRevBaseTable
    {
        public const string EMA_ID = EmployeeActivity_Table.Description.Fields.EMA_ID;
        public const string EMP_ID = EmployeeActivity_Table.Description.Fields.EMP_ID;
        public const string EMA_DAT_IN = EmployeeActivity_Table.Description.Fields.EMA_DAT_IN;
        public const string EMA_IN_MANUAL = EmployeeActivity_Table.Description.Fields.EMA_IN_MANUAL;
        public const string EMA_DAT_OUT = EmployeeActivity_Table.Description.Fields.EMA_DAT_OUT;
        public const string EMA_OUT_MANUAL = EmployeeActivity_Table.Description.Fields.EMA_OUT_MANUAL;
        public const string EMA_STATUS = EmployeeActivity_Table.Description.Fields.EMA_STATUS;
        public const string TBH_ID = EmployeeActivity_Table.Description.Fields.TBH_ID;
        // nothing shows these columns' names: each is named after itself (chosen)
        public const string AUT_ID = "AUT_ID";
        public const string IN_AUT_ID = "IN_AUT_ID";
        public const string OUT_AUT_ID = "OUT_AUT_ID";
        public const string IN_DATETIME = "IN_DATETIME";
        public const string OUT_DATETIME = "OUT_DATETIME";
        public const string IN_TIME_SOURCE_TYPE_ID = "IN_TIME_SOURCE_TYPE_ID";
        public const string OUT_TIME_SOURCE_TYPE_ID = "OUT_TIME_SOURCE_TYPE_ID";
    }
}
