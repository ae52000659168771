namespace NormeLin.Plm.WorkResource.Resource
{
    /// <summary>The column names Resource_Row reads, each named as the property that reads it.</summary>
    public static class ResourceTable
    {
        public const string RSC_ID = "RSC_ID";
        public const string RSC_NAM = "RSC_NAM";
        public const string RSC_PID = "RSC_PID";
        public const string RSC_TYP = "RSC_TYP";
        public const string RCA_ID = "RCA_ID";
        public const string RSC_SUB_TYP = "RSC_SUB_TYP";
        public const string RSC_NAM_ORIG = "RSC_NAM_ORIG";
        public const string RSC_SCHEDULE_TYPE = "RSC_SCHEDULE_TYPE";
        public const string RSC_TIME_GAP = "RSC_TIME_GAP";
    }
}
