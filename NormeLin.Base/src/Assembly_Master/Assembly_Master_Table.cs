/*
 * Typed table for ASSEMBLY_MASTER that builds its column layout, names ASS_MST_ID as the id field
 * and sends saves to Assembly_Master_Factory. Description.Fields lists each column name as a
 * constant. SetDescription creates the data columns, the key and the four audit columns.
 * FindByCatAndPre searches the loaded rows in memory.
 */
using System.Data;
namespace NormeLin.Base.Assembly_Master
{
    public class Assembly_Master_Table : Table<Assembly_Master_Row>
    {
        public static class Description
        {
            public const string Name = "ASSEMBLY_MASTER";

            public static class Fields
            {
                public const string ASS_MST_ID = "ASS_MST_ID";
                public const string ASS_CAT_ID = "ASS_CAT_ID";
                public const string ASS_MST_CAT = "ASS_MST_CAT";
                public const string ASS_MST_PRE = "ASS_MST_PRE";
                public const string ASS_MST_LG1 = "ASS_MST_LG1";
                public const string ASS_MST_LG2 = "ASS_MST_LG2";
                public const string ASS_MST_H1 = "ASS_MST_H1";
                public const string ASS_MST_H2 = "ASS_MST_H2";
                public const string ASS_MST_B1 = "ASS_MST_B1";
                public const string ASS_MST_B2 = "ASS_MST_B2";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
            }
        }

        public Assembly_Master_Table(SP_DataTable dt)
            : base(dt)
        {
            // The id column is set in both constructors and again in SetDescription, so every
            // instance names ASS_MST_ID as its id whichever way it is built.
            sChampId = Assembly_Master_Table.Description.Fields.ASS_MST_ID;
        }

        public Assembly_Master_Table()
        {
            sChampId = Assembly_Master_Table.Description.Fields.ASS_MST_ID;
        }

        protected override void SetDescription()
        {
            nomTable = "ASSEMBLY_MASTER";

            sChampId = "ASS_MST_ID";

            this.CreateColumn(
                 "ASS_CAT_ID"
                , "ASS_MST_CAT"
                , "ASS_MST_PRE"
                , "ASS_MST_LG1"
                , "ASS_MST_LG2"
                , "ASS_MST_H1"
                , "ASS_MST_H2"
                , "ASS_MST_B1"
                , "ASS_MST_B2"
                );

            // ASS_MST_ID is created as the key and is absent from the CreateColumn list above.
            this.CreateKey("ASS_MST_ID");
            this.CreateStandardColumn("DATC", "DATM", "USR_IDC", "USR_IDM");
        }

        /// <summary>
        /// Called by the base Table. It saves through the factory's shared adapter, which belongs
        /// to the factory's most recent read.
        /// </summary>
        protected override void GoFactorySave()
        {
            Assembly_Master_Factory.Save(this);
        }

        /// <summary>
        /// Builds a filter with cat quoted as a string and pre inserted unquoted, so cat "IPE" and
        /// pre 200 give "ASS_MST_CAT = 'IPE' AND ASS_MST_PRE = 200". A null pre produces "IS NULL"
        /// in place of an equality test.
        /// </summary>
        public Assembly_Master_Row FindByCatAndPre(string cat, object pre)
        {
            DataRow[] drT = SelectDataRows("ASS_MST_CAT = '" + cat + "'" + " AND " + "ASS_MST_PRE " + (pre is null ? "IS NULL" : "= " + pre.ToString()));
            // Only the first matching row is returned. If nothing matches, the result is null.
            if (drT.Length > 0) return drT[0].ToSpRow() as Assembly_Master_Row;
            return null ;
        }
    }
}
