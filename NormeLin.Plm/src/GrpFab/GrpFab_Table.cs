/*
 * Describes the GRPFAB fabrication-group table to its Table<GrpFab_Row> base. SetDescription gives
 * the table name, the identifier field, the data columns, the key and the standard creation and
 * modification columns, and GoFactorySave passes saving on to GrpFab_Factory. FindName looks up a
 * row by group name through a row filter. Nested constant classes hold the column names, so code
 * and filter strings use the same spellings, and two properties return fixed field lengths for
 * length checks.
 */
using System.Data;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.GrpFab
{
    public class GrpFab_Table: Table<GrpFab_Row>
    {
        /// <summary>Column names that the workstation path view reads (its filter names WSP_ID).</summary>
        public static class Col
        {
            public const string WSP_ID_COL = "WSP_ID";
        }

        /// <summary>
        /// Takes a table already filled by a stored-procedure call; the parameterless form is built
        /// without one.
        /// </summary>
        public GrpFab_Table(SP_DataTable dt): base(dt) { }
        public GrpFab_Table() { }

        #region Propriétés (liste des controles de longueur des champs en bdd)
        /// <summary>
        /// These are fixed values, not read from the database schema, so a resized GRP_NAM or
        /// GRP_DES column means changing them by hand.
        /// </summary>
        public int GRP_NAM_LENGTH
        {
            get { return 15; }
        }
        public int GRP_DES_LENGTH
        {
            get { return 31; }
        }
        #endregion

        #region SetDescription()
        protected override void SetDescription()
        {
            // This is the same string as Description.Name, but written as a literal, so the two
            // must be kept in step by hand.
            nomTable = "GRPFAB";
            // Champ servant d'identifiant de l'enregistrement
            sChampId = Description.Fields.GRP_ID;
            // GRP_ID is not in this list; it becomes a column through CreateKey below and is also
            // named in sChampId, while the user and date audit fields go through
            // CreateStandardColumn.
            base.CreateColumn(new string[]
            {
                Description.Fields.GRP_NAM,
                Description.Fields.GRP_DES,
                Description.Fields.GRP_LMIN,
                Description.Fields.GRP_LMAX,
                Description.Fields.GRP_WMIN,
                Description.Fields.GRP_WMAX,
                Description.Fields.GRP_WIMIN,
                Description.Fields.GRP_WIMAX,
                Description.Fields.GRP_DMIN,
                Description.Fields.GRP_DMAX,
                Description.Fields.GRP_AMIN,
                Description.Fields.GRP_AMAX,
                Description.Fields.GRP_NBY1,
                Description.Fields.GRP_NBY2,
                Description.Fields.GRP_NBY3,
                Description.Fields.GRP_NBY4,
                Description.Fields.GRP_NBD1,
                Description.Fields.GRP_NBD2,
                Description.Fields.GRP_NBD3,
                Description.Fields.GRP_NBD4,
                Description.Fields.GRP_AXE,
                Description.Fields.GRP_WS_SEC_LEN,
                Description.Fields.GRP_PLATE,
                Description.Fields.GRP_HMT,
                Description.Fields.GRP_CTL
            });
            CreateKey(new string[] { Description.Fields.GRP_ID });
            base.CreateStandardColumn(new string[] { Description.Fields.USR_IDC, Description.Fields.DATC, Description.Fields.USR_IDM, Description.Fields.DATM });
        }
        #endregion
        #region GoFactorySave()
        protected override void GoFactorySave()
        {
            // The table passes itself, so the factory works on exactly the rows held in this
            // instance.
            GrpFab_Factory.Save(this);
        }
        #endregion

        #region Méthodes de recherche spécifique
        public GrpFab_Row FindName(string GRP_NAM)
        {
            // The name is passed through StringToRowFilter and then quoted into the filter, so the
            // name ABC gives the filter GRP_NAM = 'ABC'.
            DataRow[] dtrs = SelectDataRows(Description.Fields.GRP_NAM + " = '" + GRP_NAM.StringToRowFilter() + "'");
            // When several rows share a name, only the first returned is used; no match returns
            // null, which callers must check.
            if (dtrs.Length != 0)
            {
                return dtrs[0].ToSpRow() as GrpFab_Row;
            }
            return null;
        }
        #endregion
        


        #region Parametres & fields specific
        /// <summary>
        /// Description des champs de la table
        /// </summary>
        /// <remarks>
        /// Cette description correspond à la structure de la table en base de données
        /// Voir la doc utilisateur du logiciel Data Design pour mettre à jour les fichiers de description
        /// Chaque changement de description doit être le reflet d'une mise à jour de la structure de la table en base
        /// </remarks>
        public static class Description
        {
            public const string Name = "GRPFAB";
            public static class Fields
            {
                public const string GRP_ID = "GRP_ID";
                public const string CPY_ID = "CPY_ID";
                public const string GRP_NAM = "GRP_NAM";
                public const string GRP_DES = "GRP_DES";
                public const string WS_ID = "WS_ID";
                public const string WS_ID_SEC = "WS_ID_SEC";
                public const string GRP_WS_SEC_LEN = "GRP_WS_SEC_LEN";
                public const string GRP_LMIN = "GRP_LMIN";
                public const string GRP_LMAX = "GRP_LMAX";
                public const string GRP_WMIN = "GRP_WMIN";
                public const string GRP_WMAX = "GRP_WMAX";
                public const string GRP_DMIN = "GRP_DMIN";
                public const string GRP_DMAX = "GRP_DMAX";
                public const string GRP_AMIN = "GRP_AMIN";
                public const string GRP_AMAX = "GRP_AMAX";
                public const string GRP_NBY1 = "GRP_NBY1";
                public const string GRP_NBY2 = "GRP_NBY2";
                public const string GRP_NBY3 = "GRP_NBY3";
                public const string GRP_NBY4 = "GRP_NBY4";
                public const string GRP_NBD1 = "GRP_NBD1";
                public const string GRP_NBD2 = "GRP_NBD2";
                public const string GRP_NBD3 = "GRP_NBD3";
                public const string GRP_NBD4 = "GRP_NBD4";
                public const string GRP_AXE = "GRP_AXE";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
                public const string GRP_WIMIN = "GRP_WIMIN";
                public const string GRP_WIMAX = "GRP_WIMAX";
                public const string GRP_PLATE = "GRP_PLATE";
                public const string GRP_HMT = "GRP_HMT";
                public const string GRP_CTL = "GRP_CTL";
            }
        }
        #endregion
    }
}
