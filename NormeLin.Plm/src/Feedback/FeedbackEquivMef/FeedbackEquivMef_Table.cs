namespace NormeLin.Plm.Feedback.FeedbackEquivMef
{
    /// <summary>
    /// FeedbackEquivMef_Table, objet table de FeedbackEquivMef qui contient des FeedbackEquivMef_Row.
    /// </summary>
    public class FeedbackEquivMef_Table : Table<FeedbackEquivMef_Row>
    {
        /// <summary>
        /// Wraps a table already loaded by the factory.
        /// </summary>
        public FeedbackEquivMef_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Builds an empty table whose columns come from SetDescription.
        /// </summary>
        public FeedbackEquivMef_Table()
        { 
        }

        /// <summary>
        /// Créer les colonnes de la table FeedbackEquivMef.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "FeedbackEquivMef";
            sChampId = "FEM_ID";
            // CPY_ID is declared here, while the factory's company queries test COM_ID for null on
            // the shared rows.
            base.CreateColumn(new[] { "FEM_NAM", "FEM_LIB", "MEF_ID", "CPY_ID", "FEM_DATV" });
            base.CreateKey(new[] { "FEM_ID" });
            // FEM_NAM is passed to both CreateColumn and CreateStandardColumn.
            base.CreateStandardColumn(new[] { "FEM_NAM", "FEM_CHOSEN", "FEM_STA" });
        }

        /// <summary>
        /// Sauvegarder la table FeedbackEquivMef
        /// </summary>
        protected override void GoFactorySave()
        {
            FeedbackEquivMef_Factory.Save(this);
        }
    }
}
