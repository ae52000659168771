using System;
using System.Data;
using NormeLin.Tbl_Histo_Rev;

namespace NormeLin.Plm.EmployeeActivity
{
    /// <summary>
    /// The class use to read and write a row of EmployeeActivity_Histo_Rev table.
    /// </summary>
    public class EmployeeActivity_Histo_Rev_Row : Tbl_Histo_Rev_Row
    {
        #region Properties
        /// <summary>
        /// Column EMP_ID
        /// </summary>
        public Object EMP_ID { get { return this[Cst_DorrevikRevBaseTable.EMP_ID]; } }

        /// <summary>
        /// Column EMA_DAT_IN
        /// </summary>
        public Object EMA_DAT_IN { get { return this[Cst_DorrevikRevBaseTable.EMA_DAT_IN]; } }

        /// <summary>
        /// Column EMA_DAT_OUT
        /// </summary>
        public Object EMA_DAT_OUT { get { return this[Cst_DorrevikRevBaseTable.EMA_DAT_OUT]; } }
        #endregion

        #region Constructors
        /// <summary>
        /// Create a new instance of EmployeeActivity_Histo_Rev_Row.
        /// </summary>
        /// <param name="dataRow">The DataRow or null.</param>
        public EmployeeActivity_Histo_Rev_Row(System.Data.DataRow dataRow) : base(dataRow) { }

        /// <summary>
        /// Create a new instance of EmployeeActivity_Histo_Rev_Row.
        /// </summary>
        /// <param name="dtTable">A DataTable to get the schema.</param>
        public EmployeeActivity_Histo_Rev_Row(System.Data.DataTable dtTable) : base(dtTable) { }
        #endregion
    } // end of class EmployeeActivity_Histo_Rev_Row
}
