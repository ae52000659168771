namespace NormeLin.Plm.CamMacro
{
    public class CamMacro_Table : Table<CamMacro_Row>
    {
        public CamMacro_Table(SP_DataTable dt) : base(dt)
        {
        }

        public CamMacro_Table()
        {
        }

        protected override void SetDescription()
        {
            // These names must match the stored columns of CMA_CAM_MACRO, because rows read and
            // write fields by these exact strings.
            this.nomTable = "CMA_CAM_MACRO"; this.CreateColumn(new string[]{
            "CMA_ID",
            "CMA_CLIENT_OR_ID",
            "CMA_CLIENT_OR_HASH",
            "CMA_REF",      // Référence de la macro
            "CMA_NAME",     // Nom de la macro
            "CMA_DATE",     // date de creation de la macro
            "CMA_HISTORIQ", // Historique de la macro
            "CMA_DEFAUT",   // Fonction par defaut ou non
            "CMA_INS",      // Nom du programme
            "CMA_PROCESS_TYPE", // Type de traitement pour macro  (Code ACPROCESS)
            "CMA_COMMENT",  // Commentaire
        });
            this.CreateKey(new string[] { "" });
            this.sChampId = "";
        }

        /// <summary>
        /// This table runs no factory save step; the override leaves it empty.
        /// </summary>
        protected override void GoFactorySave() { }
    }

}
