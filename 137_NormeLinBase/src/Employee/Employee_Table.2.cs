namespace NormeLin.Base.Employee
{
    /// <summary>
    /// Employee rows identified by the three columns passed to CreateKey. Saving goes through
    /// Employee_Factory.
    /// </summary>
    public class Employee_Table: Table<Employee_Row>
    {
        #region Constructeur


        /// <summary>
        /// Initialise une nouvelle instance de <see cref="Employee_Table"/>.
        /// </summary>
        /// <param name="dt">Objet <see cref="SP_DataTable"/> sur lequel baser le tableau.</param>
        public Employee_Table(SP_DataTable dt)
                : base(dt)
        {
        }
        
        /// <summary>
        /// Initialise une nouvelle instance de <see cref="Employee_Table"/>.
        /// </summary>
        public Employee_Table()
                : base()
        {
        }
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

        #region Méthodes protégées

        /// <summary>
        /// Défini les caractéristiques de la table et des colonnes.
        /// </summary>
        protected override void SetDescription()
        {
            // Defines the table name, columns and key. The column identifiers here must stay in
            // step with the filter fragments used by the lookups above.
            this.nomTable = ed.azm(175447);

            {
                bool hasColumns = this.CreateColumn(ed.azm(175313), ed.azm(175322));

            }
            // A three-part key, so a row is unique only by the combination of all three values.
            this.CreateKey(ed.azm(175216), ed.azm(175257), ed.azm(175238));

            // Same identifier as sChampId in EmpCpy_Table.
            this.sChampId = ed.azm(175268);

            this.CreateStandardColumn(ed.azm(175273), ed.azm(175284), ed.azm(175294), ed.azm(175305), ed.azm(175329), ed.azm(175350), ed.azm(175358), ed.azm(175378), ed.azm(175407));

            this.CreateStandardColumn(ed.azm(175424), ed.azm(175436), ed.azm(175448), ed.azm(175462), ed.azm(175484), ed.azm(175498), ed.azm(175510));

            this.CreateStandardColumn(ed.azm(175527), ed.azm(175543), ed.azm(175564), ed.azm(175577), ed.azm(175589), ed.azm(175601), ed.azm(175614), ed.azm(175629), ed.azm(175641));

            this.CreateStandardColumn(ed.azm(175654), ed.azm(175666), ed.azm(175678), ed.azm(175690), ed.azm(175704), ed.azm(175720), ed.azm(175736), ed.azm(175747), ed.azm(175765));

            this.CreateStandardColumn(ed.azm(175778), ed.azm(175796), ed.azm(175807), ed.azm(175817), ed.azm(175829), ed.azm(175847), ed.azm(175864), ed.azm(175877), ed.azm(175891));
        }

        /// <summary>
        /// Called by the base class to persist; all saving is delegated to Employee_Factory.
        /// </summary>
        protected override void GoFactorySave()
        {
            Employee_Factory.Save(this);
        }
        #endregion
    }
}
