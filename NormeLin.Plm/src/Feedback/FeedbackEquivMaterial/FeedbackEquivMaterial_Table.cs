namespace NormeLin.Plm.Feedback.FeedbackEquivMaterial
{
    /// <summary>
    /// FeedbackEquivMaterial_Table, objet table de FeedbackEquivMaterial qui contient des FeedbackEquivMaterial_Row.
    /// </summary>
    public class FeedbackEquivMaterial_Table : Table<FeedbackEquivMaterial_Row>
    {
        /// <summary>
        /// Wraps a table that has already been loaded.
        /// </summary>
        public FeedbackEquivMaterial_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Creates an empty table whose columns come from SetDescription.
        /// </summary>
        public FeedbackEquivMaterial_Table()
        { 
        }

        /// <summary>
        /// Créer les colonnes de la table FeedbackEquivMaterial.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "FeedbackEquivMaterial";
            sChampId = "FEM_ID";
            // FEM_ID is left out of this list because it is created as the key on the next line.
            base.CreateColumn(new[] { "FEM_NAM", "FEM_LIB", "MAT_ID", "CPY_ID", "FEM_DATV" });
            base.CreateKey(new[] { "FEM_ID" });
            // FEM_NAM is passed to both CreateColumn and CreateStandardColumn, matching the
            // FeedbackEquivMef table's layout.
            base.CreateStandardColumn(new[] { "FEM_NAM", "FEM_CHOSEN", "FEM_STA" });
        }

        /// <summary>
        /// Sauvegarder la table FeedbackEquivMaterial
        /// </summary>
        protected override void GoFactorySave()
        {
            // Saving goes through the FeedbackEquivMaterial factory, so that factory must have
            // loaded data first.
            FeedbackEquivMaterial_Factory.Save(this);
        }
    }
}
