namespace ElnoRa.Data.Alridex.Welder
{
    /// <summary>
    /// Column names of the welder-approvals grid (another version's class, in no part): 053's welder-approvals screen
    /// (FormWelderManagementManager) translates its column headers through them and shows the employee's name through
    /// EMP_NAME. Each is its column's own name (chosen).
    /// </summary>
    public static class SP_DbWelderColumnName
    {
        public const string EMP_NAME = "EMP_NAME";
        public const string EMP_LAST_NAME = "EMP_LAST_NAME";
        public const string EMP_FIRST_NAME = "EMP_FIRST_NAME";
        public const string EMP_REG_NUM = "EMP_REG_NUM";
        public const string WAPP_TEST_NUMBER = "WAPP_TEST_NUMBER";
        public const string WAPP_COMMENT = "WAPP_COMMENT";
        public const string REL_SHORT_REFERENCE = "REL_SHORT_REFERENCE";
        public const string REL_REFERENCE_NUMBER = "REL_REFERENCE_NUMBER";
        public const string REL_TITLE = "REL_TITLE";
    }
}
