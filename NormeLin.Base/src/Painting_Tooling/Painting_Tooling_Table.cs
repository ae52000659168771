/*
Description  : Objets pour utiliser la table  PAINTING_TOOLING
*/

using NormeLin;

namespace NormeLin.Base.Painting_Tooling
{
    /// <summary>
    /// Typed table whose rows are Painting_Tooling_Row; its columns and key are set up in
    /// SetDescription.
    /// </summary>
    public class Painting_Tooling_Table : Table<Painting_Tooling_Row>
    {
        public Painting_Tooling_Table(SP_DataTable dt) : base(dt) { }
        public Painting_Tooling_Table() { }

        protected override void SetDescription()
        {
            nomTable = ed.azm(73449);
            // The single id field name is left empty; rows are identified by the two-column key
            // below.
            this.sChampId = "";
            base.CreateColumn(new string[0]);
            // Composite key: a row is unique only by the pair of these two columns.
            base.CreateKey(new string[]
            {
                ed.azm(73333),
                ed.azm(73340),
            });
            base.CreateStandardColumn(new string[]
            {
                ed.azm(73287),
                ed.azm(73295),
                ed.azm(73303),
                ed.azm(73304),
            });
        }

        /// <summary>
        /// Saving is handed to Painting_Tooling_Factory.Save with this whole table.
        /// </summary>
        protected override void GoFactorySave()
        {
            Painting_Tooling_Factory.Save(this);
        }

        /// <summary>
        /// Literal table and column names for callers that need them without going through azm.
        /// </summary>
        public static class Description
        {
            public const string Name = "PAINTING_TOOLING";

            public static class Fields
            {
                public const string TOL_ID = "TOL_ID";
                public const string PNT_ID = "PNT_ID";
            }
        }
    }
}
