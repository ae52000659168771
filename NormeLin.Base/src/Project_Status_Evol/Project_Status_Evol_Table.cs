namespace NormeLin.Base.Project_Status_Evol
{
    /// <summary>
    /// Classe représentant la table PROJECT_STATUS_EVOL et contenant les données lues ou à enregistrer.
    /// </summary>
    public partial class Project_Status_Evol_Table : Table<Project_Status_Evol_Row>
    {
        /// <summary>
        /// Créer une instance de la classe en fonction d'une table passée en paramètre
        /// </summary>
        public Project_Status_Evol_Table(SP_DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Créer une instance de la classe
        /// </summary>
        public Project_Status_Evol_Table()
        {
        }

        /// <summary>
        /// Mettre à jour la description de la table
        /// </summary>
        protected override void SetDescription()
        {
            // PSE_ID is the id field; the standard USR_ID and PSE_VER columns are declared before
            // the key, and the payload columns after it.
            nomTable = "PROJECT_STATUS_EVOL";
            sChampId = "PSE_ID";
            CreateStandardColumn("USR_ID", "PSE_VER");
            CreateKey();
            CreateColumn("PSE_ID", "COM_CAT", "COM_REV");
        }

        /// <summary>
        /// Enregistrer la table dans la base de données
        /// </summary>
        protected override void GoFactorySave() => Project_Status_Evol_Factory.Save(this);
    }
}
