namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// Parameter names of the checking job reads; each is the column it filters on (the inline SQL
    /// writes "CheckingProductionJob.MEF_ID = @" + PRM.CHJ.MEF_ID).
    /// </summary>
    internal static class PRM
    {
        internal static class CHJ
        {
            public const string CHJ_ID = "CHJ_ID";
            public const string MEF_ID = "MEF_ID";
        }

        internal static class PCS
        {
            public const string PCS_ID = "PCS_ID";
        }
    }
}
