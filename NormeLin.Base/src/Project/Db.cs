namespace NormeLin.Base.Project
{
    /// <summary>
    /// Database object names (tables, columns, aliases, parameters) named by Project_Factory.GetSumOfPhaseFbkTyp, a piece of another
    /// version; no part holds them. Values are chosen as noted on each.
    /// </summary>
    public static class Db
    {
        /// <summary>Column alias name (pinned: GetSumOfJobFbkTyp orders by it over a select that names only C_BOOL_VALUE).</summary>
        public const string CS_BOOL_VALUE = C_BOOL_VALUE;
        /// <summary>Column alias name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string CS_DATE_SITUATION = "CS_DATE_SITUATION";
        /// <summary>Column alias name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string CS_OPJNBOPE_TRT = "CS_OPJNBOPE_TRT";
        /// <summary>Column alias name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string CS_PRJ_NAME = "CS_PRJ_NAME";
        /// <summary>Column alias name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string CS_PRJ_NUMBER = "CS_PRJ_NUMBER";
        /// <summary>Column alias name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string CS_XPHA_USE_FBK_TYP = "CS_XPHA_USE_FBK_TYP";
        /// <summary>Column alias name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string CS_XPRJ_PC_AV_MT_LV = "CS_XPRJ_PC_AV_MT_LV";
        /// <summary>Column alias name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string CS_YOPI_NB_TO_ADD = "CS_YOPI_NB_TO_ADD";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_BOOL_VALUE = "C_BOOL_VALUE";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_CPY_ID = "C_CPY_ID";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_NUMBER_JOB = "C_NUMBER_JOB";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_NUMBER_PHA = "C_NUMBER_PHA";
        /// <summary>Column name (pinned: GetProjectsWithProductionSchedulingLevel keys its table on this column, which its query names prj_id).</summary>
        public const string C_PRJ_ID = "PRJ_ID";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_PRJ_NUMBER = "C_PRJ_NUMBER";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_PRJ_USE_FBK_TYP = "C_PRJ_USE_FBK_TYP";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_PRJ__RES_ID = "C_PRJ__RES_ID";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_PRS_ID = "C_PRS_ID";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_RES_FSTNAME = "C_RES_FSTNAME";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_RES_ID = "C_RES_ID";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_RES_LSTNAME = "C_RES_LSTNAME";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_XJOB_USE_FBK_TYP = "C_XJOB_USE_FBK_TYP";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_XPHA_USE_FBK_TYP = "C_XPHA_USE_FBK_TYP";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_XPHA_USE_FBK_TYP_FCT_COEFF = "C_XPHA_USE_FBK_TYP_FCT_COEFF";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_XPRJ_PC_AV_MT_LV_ID = "C_XPRJ_PC_AV_MT_LV_ID";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_XPRJ_PC_AV_MT_USE_FBK_TYP_FCT_COEFF = "C_XPRJ_PC_AV_MT_USE_FBK_TYP_FCT_COEFF";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string C_XPRJ_USE_FBK_TYP = "C_XPRJ_USE_FBK_TYP";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string NB_JOB_CNCR_PRJ_ALLEND = "NB_JOB_CNCR_PRJ_ALLEND";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string NB_JOB_CNCR_PRJ_ALLSTART = "NB_JOB_CNCR_PRJ_ALLSTART";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string NB_JOB_CNCR_PRJ_END = "NB_JOB_CNCR_PRJ_END";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string NB_JOB_CNCR_PRJ_START = "NB_JOB_CNCR_PRJ_START";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string NB_PHA_CNCR_PRJ_ALLEND = "NB_PHA_CNCR_PRJ_ALLEND";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string NB_PHA_CNCR_PRJ_ALLSTART = "NB_PHA_CNCR_PRJ_ALLSTART";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string NB_PHA_CNCR_PRJ_END = "NB_PHA_CNCR_PRJ_END";
        /// <summary>Column name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string NB_PHA_CNCR_PRJ_START = "NB_PHA_CNCR_PRJ_START";
        /// <summary>Parameter name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string P_COM_ID = "P_COM_ID";
        /// <summary>Parameter name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string P_CPY_ID = "P_CPY_ID";
        /// <summary>Parameter name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string P_CST_PROJECT_LV_TO_UPDATE = "P_CST_PROJECT_LV_TO_UPDATE";
        /// <summary>Parameter name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string P_CST_PROJECT_PC_TO_UPDATE = "P_CST_PROJECT_PC_TO_UPDATE";
        /// <summary>Parameter name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string P_PRS_ID = "P_PRS_ID";
        /// <summary>Table name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string T_COMPANY = "T_COMPANY";
        /// <summary>Table name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string T_JOB = "T_JOB";
        /// <summary>Table name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string T_PHASE = "T_PHASE";
        /// <summary>Table name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string T_PROJECT = "T_PROJECT";
        /// <summary>Table name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string T_RESOURCE = "T_RESOURCE";
        /// <summary>Table name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string T_XK_JOBPRJPC = "T_XK_JOBPRJPC";
        /// <summary>Table name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string T_XV_NBARRES_BY_PRJ = "T_XV_NBARRES_BY_PRJ";
        /// <summary>Table name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string T_XV_NBARRES_SS_ASM_BY_PRJ = "T_XV_NBARRES_SS_ASM_BY_PRJ";
        /// <summary>Table name (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string T_XV_PHAPRJPC = "T_XV_PHAPRJPC";
    }
}
