namespace ElnoRa.Data.Alridex.Employee
{
    public partial class EmployeeNode
    {
        /// <summary>
        /// The start of an employee node's name, which the constructor makes "N" followed by the employee id (another
        /// version's member: 053's welder-approvals screen finds an employee's node by it).
        /// </summary>
        public const string EMP_NODE_PREFIX_FWNAME = "N";
    }
}
