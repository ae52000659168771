namespace NormeLin.Base.Employee
{
    /// <summary>
    /// Employee rows identified by the three columns passed to CreateKey. Saving goes through
    /// Employee_Factory.
    /// </summary>
    public partial class Employee_Table: Table<Employee_Row>
    {
        #region Constructeur


        #endregion

        #region Accesseurs
        


        #endregion

        #region Méthodes

        /// <summary>
        /// Trouve un objet <see cref="Employee_Row"/> en recherchant par id.
        /// </summary>
        /// <param name="PROJ_ID" >Id de l'objet à rechercher</param>
        /// <returns>L'objet <see cref="Employee_Row"/> correspondant ou null si
        /// la ligne n'a pas été trouvée.</returns>
        public Employee_Row FindByIdProject(int PROJ_ID)
        {
             // The filter is a column fragment followed by the id. Several rows can match, and
             // only the first is returned, so which row comes back depends on row order.
             global::System.Data.DataRow[] foundRows = this.SelectDataRows(ed.azm(175216) + PROJ_ID.ToString());
            if (foundRows.Length != 0)
                return global::NormeLin.DataRowExtensions.ToSpRow(foundRows[0]) as Employee_Row;
            else
                return null;
        }

        /// <summary>
        /// Trouve un objet <see cref="Employee_Row"/> en recherchant par id.
        /// </summary>
        /// <param name="PROJ_ID" >Id de l'objet à rechercher</param>
        /// <param name="EMP_ID" >Id of the employee to search</param>
        /// <param name="DAYNUM" >Number of the day of the week</param>
        /// <returns>L'objet <see cref="Employee_Row"/> correspondant ou null si
        /// la ligne n'a pas été trouvée.</returns>
        public Employee_Row FindByIdProjEmpDay(int PROJ_ID, int EMP_ID, int DAYNUM)
        {
            // Builds one filter from three fragments and three ids. The last two fragments are the
            // same identifiers given to CreateKey. Only the first match is returned.
            global::System.Data.DataRow[] foundRows = this.SelectDataRows(ed.azm(175231) + PROJ_ID.ToString() + ed.azm(175257) + EMP_ID.ToString() + ed.azm(175238) + DAYNUM.ToString());
            if (foundRows.Length != 0)
                return global::NormeLin.DataRowExtensions.ToSpRow(foundRows[0]) as Employee_Row;
            else
                return null;
        }
        #endregion

    }
}
