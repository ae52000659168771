namespace NormeLin.Base.Assembly_Part
{
    #region Références
    using System;
    using System.Data;
    using System.Data.Common;
    #endregion Références

    /// <summary>
    /// Classe fortement typée représentant une Assembly_Part_Table d'un SP_Table.
    /// </summary>
    public class Assembly_Part_Table : Table<Assembly_Part_Row>
    {
        #region Classes internes
        /// <summary>
        /// Names of the ASSEMBLY_PART table and its columns, kept as constants so column lookups
        /// and the filter in FindByCatAndPre share one spelling.
        /// </summary>
        public static class Description
        {
            /// <summary>
            /// Nom du tableau
            /// </summary>
            public const string Name = "ASSEMBLY_PART";

            /// <summary>
            /// Each constant's value equals its own name; renaming a constant without its string
            /// breaks the column match.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Identifiant d'une piece
                /// </summary>
                public const string ASS_PCE_ID = "ASS_PCE_ID";

                /// <summary>
                /// Identifiant de la categorie
                /// </summary>
                public const string ASS_CAT_ID = "ASS_CAT_ID";

                /// <summary>
                /// Section de la première pièce
                /// </summary>
                public const string ASS_PCE_CAT = "ASS_PCE_CAT";

                /// <summary>
                /// Préfixe des pièces
                /// </summary>
                public const string ASS_PCE_PRE = "ASS_PCE_PRE";

                /// <summary>
                /// Longueur de la piece horrizontale ou diagonale
                /// </summary>
                public const string ASS_PCE_LG1 = "ASS_PCE_LG1";

                /// <summary>
                /// Longueur de la piece verticale ou vice-versa
                /// </summary>
                public const string ASS_PCE_LG2 = "ASS_PCE_LG2";

                /// <summary>
                /// Hauteur de la première pièce
                /// </summary>
                public const string ASS_PCE_H1 = "ASS_PCE_H1";

                /// <summary>
                /// Hauteur de la deuxième pièce
                /// </summary>
                public const string ASS_PCE_H2 = "ASS_PCE_H2";

                /// <summary>
                /// Nominal de la première pièce
                /// </summary>
                public const string ASS_PCE_B1 = "ASS_PCE_B1";

                /// <summary>
                /// Largeur de la deuxième pièce
                /// </summary>
                public const string ASS_PCE_B2 = "ASS_PCE_B2";

                /// <summary>
                /// Epaisseur de la première pièce
                /// </summary>
                public const string ASS_PCE_A1 = "ASS_PCE_A1";

                /// <summary>
                /// Epaisseur de la deuxième pièce
                /// </summary>
                public const string ASS_PCE_A2 = "ASS_PCE_A2";

                /// <summary>
                /// Epaisseur aile de la première pièce
                /// </summary>
                public const string ASS_PCE_E1 = "ASS_PCE_E1";

                /// <summary>
                /// Epaisseur aile de la deuxième pièce
                /// </summary>
                public const string ASS_PCE_E2 = "ASS_PCE_E2";

                /// <summary>
                /// DATC
                /// </summary>
                public const string DATC = "DATC";

                /// <summary>
                /// DATM
                /// </summary>
                public const string DATM = "DATM";

                /// <summary>
                /// Identifiant du créateur
                /// </summary>
                public const string USR_IDC = "USR_IDC";

                /// <summary>
                /// Identifiant du modificateur
                /// </summary>
                public const string USR_IDM = "USR_IDM";

            }
        }
        #endregion Classes internes

        #region Constructeurs

        /// <summary>
        /// Construit un nouvel objet à partir d'un SP_DataTable.
        /// </summary>
        /// <param name="dt"></param>
        public Assembly_Part_Table(SP_DataTable dt) :base(dt)
        {
            // Set here as well as in SetDescription so the id column is known whichever
            // constructor path runs.
            sChampId = Description.Fields.ASS_PCE_ID;
        }

        /// <summary>
        /// Construit un nouvel objet vide.
        /// </summary>
        public Assembly_Part_Table() 
        {
            sChampId = Description.Fields.ASS_PCE_ID;
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Declares the table layout: ordinary columns, then the key, then the audit columns shared
        /// by all tables.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = Description.Name;
            sChampId = Description.Fields.ASS_PCE_ID;
            // ASS_PCE_ID is left out here because CreateKey declares it on the next line.
            CreateColumn(new string[] { Description.Fields.ASS_CAT_ID, Description.Fields.ASS_PCE_CAT, Description.Fields.ASS_PCE_PRE, Description.Fields.ASS_PCE_LG1, Description.Fields.ASS_PCE_LG2, Description.Fields.ASS_PCE_H1, Description.Fields.ASS_PCE_H2, Description.Fields.ASS_PCE_B1, Description.Fields.ASS_PCE_B2, Description.Fields.ASS_PCE_A1, Description.Fields.ASS_PCE_A2, Description.Fields.ASS_PCE_E1, Description.Fields.ASS_PCE_E2 });
            CreateKey(new string[] { Description.Fields.ASS_PCE_ID });
            CreateStandardColumn(new string[] { Description.Fields.DATC, Description.Fields.DATM, Description.Fields.USR_IDC, Description.Fields.USR_IDM });
        }

        /// <summary>
        /// Called by the base Table when saving, so saving goes through the factory and its shared
        /// adapter.
        /// </summary>
        protected override void GoFactorySave()
        {
            Assembly_Part_Factory.Save(this);
        }

        /// <summary>
        /// Recherche une pièce de profil par sa catégorie et son préfixe
        /// </summary>
        /// <param name="cat"></param>
        /// <param name="pre"></param>
        /// <returns></returns>
        public Assembly_Part_Row FindByCatAndPre(string cat, object pre)
        {
            // Converts pre to text so a non-string prefix can still be quoted in the filter; null
            // stays null.
            string preText = pre != null ? pre.ToString() : null;
            // Single quotes are doubled so a value such as O'B stays inside the quoted literal of
            // the filter expression. A null cat or pre leaves an empty literal, so it matches rows
            // whose value is an empty string, not missing ones.
            DataRow[] row = this.SelectDataRows("ASS_PCE_CAT='" + (cat != null ? cat.Replace("'", "''") : null) + "' and ASS_PCE_PRE='" + (preText != null ? preText.Replace("'", "''") : null) + "'");
            // No match gives null rather than throwing.
            if (row.Length == 0)
                return null;
            // When several rows share a category and prefix, only the first found is returned.
            return row[0].ToSpRow() as Assembly_Part_Row;
        }
        #endregion Méthodes
    } // class
}
