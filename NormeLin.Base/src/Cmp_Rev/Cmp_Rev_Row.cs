/*
 * Gives typed access to one product-revision row: four object properties read and write the base
 * indexer, each with a key from ed.azm. Cmp_Rev_Table holds these rows, and Cmp_Rev_Factory fills
 * that table for all revisions, for one product or for its last revision.
 */
using System.Data;

namespace NormeLin.Base.Cmp_Rev
{
    public class Cmp_Rev_Row : Row
    {
        #region Propriétés rapides

        public object CMP_REV_NUM
        {
            get { return this[ed.azm(597169)]; }
            set { this[ed.azm(597134)] = value; }
        }

        public object PRD_ID
        {
            get { return this[ed.azm(598653)]; }
            set { this[ed.azm(598596)] = value; }
        }

        public object CMP_REV_NAM
        {
            get { return this[ed.azm(598607)]; }
            set { this[ed.azm(598619)] = value; }
        }

        public object CMP_REV_DAT
        {
            get { return this[ed.azm(598567)]; }
            set { this[ed.azm(598536)] = value; }
        }
        #endregion

        #region Constructeur
        public Cmp_Rev_Row(DataRow dtRow) : base(dtRow) { }
        public Cmp_Rev_Row(DataTable dt) : base(dt) { }
        #endregion

        #region Méthodes
        /// <summary>
        /// Left empty, so a new revision row gets no default number, name or date from this class.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
        #endregion
    }
}
