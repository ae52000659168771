namespace NormeLin.Base.Material_Cod
{
    using NormeLin.Base.Material_Cod_Mat;
    using System.Data;

    // --------------------------------------------------------
    // Désignation : code matiere
    // --------------------------------------------------------
    //     MAT_COD_ID - identifiant de la table
    // 	CPY_ID - identifiant de la compagnie
    //     MAT_COD_NAM - libelle
    //     MAT_COD_DES - description
    //     MAT_COD_TYP - type
    // --------------------------------------------------------

    public class Material_Cod_Table : Table<Material_Cod_Row>
    {
        #region Constructeur / destructeur

        #region Constructeur pour un dataTable

        public Material_Cod_Table(SP_DataTable dt) : base(dt)
        {
        }

        #endregion

        #region Constructeur simple

        public Material_Cod_Table() : base()
        {
        }

        #endregion

        #endregion

        #region Find

        /// <summary>
        /// Quotes are doubled so a name with an apostrophe stays a valid filter literal. Returns
        /// null both when no row matches and when the name matches several rows.
        /// </summary>
        public Material_Cod_Row? FindByNam(string matCodNam)
        {
            DataRow[] selectedMatCodes = this.SelectDataRows($"MAT_COD_NAM='{matCodNam?.Replace("'", "''")}'");
            // Exactly one match is required; two rows with the same name give null, not the first.
            return selectedMatCodes.Length == 1 ? selectedMatCodes[0].ToSpRow<Material_Cod_Row>() : null;
        }

        #endregion

        #region Description

        public static class Description
        {
            public const string Name = "MATERIAL_COD";
            public const string Alias = "MAT_COD";

            public static class Fields
            {
                public const string MAT_COD_ID = "MAT_COD_ID";
                public const string CPY_ID = "CPY_ID";
                public const string MAT_COD_NAM = "MAT_COD_NAM";
                public const string MAT_COD_DES = "MAT_COD_DES";
                public const string MAT_COD_TYP = "MAT_COD_TYP";
            }
        }

        /// <summary>
        /// Only four columns are created here; MAT_COD_TYP is listed in Description.Fields but gets
        /// no column from this call.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "MATERIAL_COD";
            sChampId = "MAT_COD_ID";
            base.CreateColumn("MAT_COD_ID", "CPY_ID", "MAT_COD_NAM", "MAT_COD_DES");
            // MAT_COD_ID is the key, so row lookups and updates depend on it being unique within
            // the table.
            base.CreateKey("MAT_COD_ID");
            this.CreateAllStandardColumn();
        }

        /// <summary>
        /// Méthode qui peut être surchargée dans les classe héritée afin 
        /// de retourné la méthode de factory spécifique a appeller pour sauvegarder
        /// la table depuis la base de données
        /// </summary>
        protected override void GoFactorySave()
        {
            Material_Cod_Factory.Save(this);
        }

        #endregion
    }
}
