namespace NormeLin.Base.Module
{
    /// <summary>
    /// Another version's column names of the module-function reader (Module_Factory.drAllFunctionForModule), which 112's
    /// user-group screen reads the function type, label and id by. In no part, written from that caller; this version's
    /// reader gives MOD_ID, FUN_ID, FUN_NAME and FUN_AUTH, none of them, so the custom group's function list stops at the
    /// first read of these columns.
    /// </summary>
    public static class Module_Table
    {
        // chosen: each its own name
        public const string U_FMC_TYPE = "U_FMC_TYPE";
        // chosen
        public const string U_FMC_LABEL = "U_FMC_LABEL";
        // chosen
        public const string U_MFC_ID = "U_MFC_ID";
    }
}
