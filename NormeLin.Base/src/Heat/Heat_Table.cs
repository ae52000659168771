/*
 * Table wrapper whose rows are Heat_Row. SetDescription declares the table name, three data
 * columns, the standard columns and a single key column, which is also set as the id field.
 * GoFactorySave hands the table to Heat_Factory.Save, so saving follows that factory's
 * shared-adapter rule. Description holds the table and field names as constants.
 */
namespace NormeLin.Base.Heat
{
    public class Heat_Table : Table<Heat_Row>
    {
        public Heat_Table(SP_DataTable dt) : base(dt)
        {
        }
        public Heat_Table() : base()
        {
        }

        protected override void SetDescription()
        {
            nomTable = global::ed.azm(401728);
            CreateColumn(new string[] {
                global::ed.azm(401742),
                global::ed.azm(401745),
                global::ed.azm(401756)
            });
            CreateAllStandardColumn();
            CreateKey(new string[] {
                global::ed.azm(401716)
            });
            sChampId = global::ed.azm(401716);
        }

        protected override void GoFactorySave()
        {
            Heat_Factory.Save(this);
        }

        public static class Description
        {
            public const string Name = "HEAT";
            public static class Fields
            {
                public const string HEA_ID = "HEA_ID";
                public const string TRK_ID = "TRK_ID";
                public const string HEA_NUMBER = "HEA_NUMBER";
                public const string HEA_CTRL_NUMBER = "HEA_CTRL_NUMBER";
            }
        }
    }
}
