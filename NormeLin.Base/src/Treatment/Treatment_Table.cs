/*
 * Typed wrapper for the TREATMENT table, built on Table<Treatment_Row>. SetDescription registers
 * the name, description, scope, type and TRT_USI columns, the TRT_ID key and the audit columns,
 * all using the constant names held in Description. FindName looks up a row by TRT_NOM among the
 * table's rows, and GoFactorySave hands the whole table to Treatment_Factory.Save.
 */
using NormeLin;
using ValvoNia.Base.Tools;

namespace NormeLin.Base.Treatment
{
    public class Treatment_Table : Table<Treatment_Row>
    {
        #region Constantes

        /// <summary>
        /// LA longueur autorisée pour un champ TRT_NOM  en base de données
        /// </summary>
        public int TRT_NOM_LENGTH
        {
            get
            {
                return 31;
            }
        }

        /// <summary>
        /// LA longueur autorisée pour un champ TRT_DES  en base de données
        /// </summary>
        public int TRT_DES_LENGTH
        {
            get
            {
                return 34;
            }
        }

        #endregion

        /// <summary>
        /// Builds a row-filter expression of the form TRT_NOM='name' and runs it against this
        /// table's rows; when several rows share the name, only the first one found is returned.
        /// </summary>
        public Treatment_Row FindName(string name)
        {
            // The name is quoted in the row filter, and StringToRowFilter doubles its quotes so they
            // do not break the expression.
            System.Data.DataRow[] dr = this.SelectDataRows(Treatment_Table.Description.Fields.TRT_NOM + "='" + StringFunctions.StringToRowFilter(name) + "'");
            // No match gives null rather than an exception, so callers must test the result before
            // using it.
            if (dr.Length == 0)
                return null;
            // The generic row is wrapped by ToSpRow, and the as cast gives null if that wrapper is
            // not a Treatment_Row.
            return dr[0].ToSpRow() as Treatment_Row;
        }




        public Treatment_Table(SP_DataTable dt) : base(dt) { }
        public Treatment_Table() { }

        protected override void SetDescription()
        {
            this.nomTable = Treatment_Table.Description.Name;

            CreateColumn(Description.Fields.TRT_NOM,
                         Description.Fields.TRT_DES,
                         Description.Fields.TRT_SCOPE,
                         Description.Fields.TRT_TYP,
                         Description.Fields.TRT_USI);


            // TRT_ID is declared only as the key, not through CreateColumn, and it is also the
            // field assigned to sChampId below.
            CreateKey(Description.Fields.TRT_ID);




            // The four audit fields are registered apart from the business columns, through
            // CreateStandardColumn.
            CreateStandardColumn(Description.Fields.USR_IDC,
                                 Description.Fields.USR_IDM,
                                 Description.Fields.DATC,
                                 Description.Fields.DATM);
            sChampId = Description.Fields.TRT_ID;




        }
        protected override void GoFactorySave()
        {

            // Saving is delegated entirely to the factory, which receives this table itself.
            Treatment_Factory.Save(this);
        }





        public static class Description
        {




            /// <summary>
            /// Nom de la table.
            /// </summary>
            public const string Name = "TREATMENT";

            public const string Alias = "TRT";

            public static class Fields
            {
                public const string TRT_ID = "TRT_ID";

                public const string TRT_NOM = "TRT_NOM";

                public const string TRT_DES = "TRT_DES";

                public const string TRT_SCOPE = "TRT_SCOPE";

                public const string TRT_TYP = "TRT_TYP";

                public const string TRT_USI = "TRT_USI";

                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
            }
        }
    }
}
