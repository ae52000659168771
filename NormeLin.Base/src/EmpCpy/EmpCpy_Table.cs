namespace NormeLin.Base.EmpCpy
{
    /// <summary>
    /// Employee-to-company link rows, saved through EmpCpy_Factory.
    /// </summary>
    public class EmpCpy_Table: Table<EmpCpy_Row>
    {
        #region Constructeur


        /// <summary>
        /// Initialise une nouvelle instance de <see cref="EmpCpy_Table"/>.
        /// </summary>
        /// <param name="dt">Objet <see cref="SP_DataTable"/> sur lequel baser le tableau.</param>
        public EmpCpy_Table(SP_DataTable dt)
                : base(dt)
        {
        }
        
        /// <summary>
        /// Initialise une nouvelle instance de <see cref="EmpCpy_Table"/>.
        /// </summary>
        public EmpCpy_Table()
                : base()
        {
        }
        #endregion

        #region Accesseurs
        


        #endregion

        #region Méthodes

        /// <summary>
        /// Trouve un objet <see cref="EmpCpy_Row"/> en recherchant par id.
        /// </summary>
        /// <param name="CPY_ID" >Id de l'objet à rechercher</param>
        /// <returns>L'objet <see cref="EmpCpy_Row"/> correspondant ou null si
        /// la ligne n'a pas été trouvée.</returns>
        public EmpCpy_Row FindByIdSociety(int CPY_ID)
        {
             // Only the first row matching the id is returned. Other rows sharing that id are
             // ignored.
             global::System.Data.DataRow[] foundRows = this.SelectDataRows(ed.azm(175340) + CPY_ID.ToString());
            if (foundRows.Length != 0)
                return global::NormeLin.DataRowExtensions.ToSpRow(foundRows[0]) as EmpCpy_Row;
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
            this.nomTable = ed.azm(175354);

            {
                this.CreateColumn();

            }
            // Two-part key. Its first identifier is also passed to CreateColumn in Employee_Table.
            this.CreateKey(ed.azm(175322), ed.azm(175325));

            // Same identifier as sChampId in Employee_Table, and it also opens the standard column
            // list below.
            this.sChampId = ed.azm(175268);

            this.CreateStandardColumn(ed.azm(175268), ed.azm(175273), ed.azm(175282), ed.azm(175290));
        }

        /// <summary>
        /// Called by the base class to persist; saving is delegated to EmpCpy_Factory.
        /// </summary>
        protected override void GoFactorySave()
        {
            EmpCpy_Factory.Save(this);
        }
        #endregion
    }
}
