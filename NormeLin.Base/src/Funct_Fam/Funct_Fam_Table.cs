/*
 * Wraps the FUNCT_FAM table as typed Funct_Fam_Row rows. The base Table calls SetDescription to
 * learn the table name, id field, column list and key, and calls GoFactorySave when the table is
 * saved, which hands the work to Funct_Fam_Factory. FindName looks up a row by family name through
 * a DataTable row filter. The nested Description constants supply the column names used when the
 * schema is built.
 */
using System.Data;
using ValvoNia.Base;

namespace NormeLin.Base.Funct_Fam
{
    /// <summary>
    /// Contient une table FunctFam
    /// </summary>
    public class Funct_Fam_Table : Table<Funct_Fam_Row>
    {
        #region Constructeurs
        public Funct_Fam_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Funct_Fam_Table()
        {
        }
        #endregion

        #region Fonctions publiques

        public Funct_Fam_Row FindName(string famName)
        {
            // The name goes through StringToRowFilter before it is placed inside the quoted LIKE
            // pattern, and no wildcards are added here, so the match is on the whole name.
            DataRow[] drs = SelectDataRows("FAM_NAME LIKE '" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(famName) + "'");
            // When several rows match, only the first returned row is used; when none match, the
            // result is null.
            if (drs.Length > 0)
                return drs[0].ToSpRow() as Funct_Fam_Row;
            else
                return null;
        }
        #endregion
        #region Fonctions virtuelles (see Table)

        protected override void SetDescription()
        {
            // FAM_ID is set as the id field and left out of the CreateColumn list below; it is
            // declared separately as the key.
            nomTable = Description.Name;
            sChampId = Description.Fields.FAM_ID;
            CreateColumn(Description.Fields.FAM_PID,
                         Description.Fields.FAM_NAME,
                         Description.Fields.FAM_DES,
                         Description.Fields.FAM_PRD_HINT_SPEC1,
                         Description.Fields.FAM_PRD_HINT_SPEC2,
                         Description.Fields.FAM_PRD_HINT_SPEC3,
                         Description.Fields.FAM_PRD_HINT_SPEC4,
                         Description.Fields.FAM_PRD_HINT_SPEC5,
                         Description.Fields.FAM_SYS,
                         Description.Fields.FAM_DIM_COUNT,
                         Description.Fields.FAM_MAJO);
            CreateKey(Description.Fields.FAM_ID);
            CreateAllStandardColumn();
        }

        /// <summary>
        /// Both limits are a fixed 31 characters and are only exposed here; nothing in this class
        /// checks value lengths against them.
        /// </summary>
        public int FAM_NAME_LENGTH { get { return 31; } }
        public int FAM_DES_LENGTH { get { return 31; } }

        protected override void GoFactorySave()
        {
            // Persistence does not happen in the table itself; the base save hook routes it to the
            // factory.
            Funct_Fam_Factory.Save(this);
        }
        #endregion

        /// <summary>
        /// The same column names are used for the schema in SetDescription and, written out as a
        /// literal, in the FindName filter.
        /// </summary>
        public static class Description
        {
            public const string Name = "FUNCT_FAM";

            public static class Fields
            {
                public const string FAM_ID = "FAM_ID";
                public const string FAM_PID = "FAM_PID";
                public const string FAM_NAME = "FAM_NAME";
                public const string FAM_DES = "FAM_DES";
                public const string FAM_PRD_HINT_SPEC1 = "FAM_PRD_HINT_SPEC1";
                public const string FAM_PRD_HINT_SPEC2 = "FAM_PRD_HINT_SPEC2";
                public const string FAM_PRD_HINT_SPEC3 = "FAM_PRD_HINT_SPEC3";
                public const string FAM_PRD_HINT_SPEC4 = "FAM_PRD_HINT_SPEC4";
                public const string FAM_PRD_HINT_SPEC5 = "FAM_PRD_HINT_SPEC5";
                public const string FAM_SYS = "FAM_SYS";
                public const string FAM_DIM_COUNT = "FAM_DIM_COUNT";
                public const string FAM_MAJO = "FAM_MAJO";
            }

        }
    }
}
