using NormeLin.Tbl_Histo_Rev;

namespace NormeLin.Plm.EmployeeActivity
{
    /// <summary>
    /// Represent an EmployeeActivity_Histo_Rev table
    /// </summary>
    public class EmployeeActivity_Histo_Rev_Table : Tbl_Histo_Rev_Table<EmployeeActivity_Histo_Rev_Row>
    {   
        /// <summary>
        /// Create a new instance of  EmployeeActivity_Histo_Rev_Table.
        /// </summary>
        /// <param name="dt">A DataTable to use as the base table</param>
        public EmployeeActivity_Histo_Rev_Table(SP_DataTable dt)
            : base(dt) {}
    } // end of class EmployeeActivity_Histo_Rev_Table
}
