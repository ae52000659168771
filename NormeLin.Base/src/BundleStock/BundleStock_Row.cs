/*
 * Gives typed access to one stock-bundle row: each property reads and writes the base indexer with
 * a key returned by ed.azm, and hands back a plain object that the caller must cast.
 * BundleStock_Table uses this type for its rows.
 */
using System.Data;

namespace NormeLin.Base.BundleStock
{
    public partial class BundleStock_Row : Row
    {
        #region Propriétés rapides

        public object BDST_ID { get => this[ed.azm(602100)]; set => this[ed.azm(602153)] = value; }
        public object BDST_DES { get => this[ed.azm(602164)]; set => this[ed.azm(602103)] = value; }
        public object BDST_COD { get => this[ed.azm(603871)]; set => this[ed.azm(603898)] = value; }
        public object BDST_COD_CNT { get => this[ed.azm(603906)]; set => this[ed.azm(603846)] = value; }
        public object CPY_ID { get => this[ed.azm(603857)]; set => this[ed.azm(603869)] = value; }
        public object BDST_IMG_CHG { get => this[ed.azm(603827)]; set => this[ed.azm(603796)] = value; }
        public object BDST_CODS_VIS { get => this[ed.azm(603833)]; set => this[ed.azm(603804)] = value; }

        #endregion Propriétés rapides

        #region Constructeur

        public BundleStock_Row(DataRow dtRow) : base(dtRow) { }

        public BundleStock_Row(DataTable dt) : base(dt) { }

        #endregion Constructeur

        #region Méthodes

        /// <summary>
        /// Left empty, so this class puts no default value into any column of a new stock-bundle
        /// row.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

        #endregion Méthodes

    }
}
