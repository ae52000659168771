/*
 * Defines a typed table whose rows are Treatment_Tooling_Row, built on the generic Table base.
 * When the base asks, it sets its own name and a two-column composite key plus the standard
 * columns, and it hands saving of the whole table to Treatment_Tooling_Factory.
 */
namespace NormeLin.Base.Treatment_Tooling
{
    using NormeLin;

    public class Treatment_Tooling_Table : Table<Treatment_Tooling_Row>
    {
        public Treatment_Tooling_Table()
        {
        }

        public Treatment_Tooling_Table(SP_DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Passes this whole table to the factory, so rows are saved together rather than one by
        /// one.
        /// </summary>
        protected override void GoFactorySave()
        {
            Treatment_Tooling_Factory.Save(this);
        }

        protected override void SetDescription()
        {
            this.nomTable = ed.azm(0xadf7);
            // No single id column is named; rows are identified by the two-column key set below.
            sChampId = string.Empty;
            // The empty array adds no table-specific columns beyond the key and the standard ones.
            base.CreateColumn(new string[0]);
            base.CreateKey(new string[] { ed.azm(0xadd9), ed.azm(0xad14) });
            base.CreateAllStandardColumn();
        }

        public static class Description
        {
            public const string Name = "TREATMENT_TOOLING";

            public static class Fields
            {
                public const string TOL_ID = "TOL_ID";
                public const string TRT_ID = "TRT_ID";
            }
        }
    }
}
