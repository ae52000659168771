namespace NormeLin.Plm.WelderApproval
{
    public partial class WelderApproval_Row
    {
        /// <summary>
        /// Row filter of one employee's approvals, on the row's employee column (another version's member; 053's
        /// welder-approvals screen formats it with the selected employee's id).
        /// </summary>
        public const string SQL_FILTER_EMP_ID_CWNAME = _.EMP_ID + " = {0}";
    }
}
