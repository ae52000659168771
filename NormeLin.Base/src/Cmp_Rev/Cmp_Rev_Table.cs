/*
 * Describes the revision table for the Table base class, exposes the limit on revision name length
 * and sends saving to Cmp_Rev_Factory.
 */
namespace NormeLin.Base.Cmp_Rev
{
    public class Cmp_Rev_Table : Table<Cmp_Rev_Row>
    {
        #region Constructeurs
        public Cmp_Rev_Table(SP_DataTable dt) : base(dt) { }
        public Cmp_Rev_Table() { }
        #endregion

        /// <summary>
        /// Longueur max du Name
        /// </summary>
        public int CMP_REV_NAM_LENGTH
        {
            get
            {
                // A fixed value, not read from the database, so a change to the width of the name
                // column has to be made here as well.
                return 31;
            }
        }

        protected override void SetDescription()
        {
            this.nomTable = ed.azm(646640);
            // No single id field is named; instead, two names are passed to CreateKey below.
            this.sChampId = "";
            base.CreateColumn(ed.azm(648920), ed.azm(648868));
            base.CreateKey(ed.azm(648880), ed.azm(648850));
            base.CreateStandardColumn(ed.azm(646595), ed.azm(646607), ed.azm(646584), ed.azm(648912));
        }

        protected override void GoFactorySave()
        {
            Cmp_Rev_Factory.Save(this);
        }
    }
}
