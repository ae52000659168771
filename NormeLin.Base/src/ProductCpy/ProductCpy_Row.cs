/*
 * Maps one product-per-company record onto named column accessors for ProductCpy_Table and gives
 * new rows zero quantities.
 */
using System.Data;

namespace NormeLin.Base.ProductCpy
{
    public class ProductCpy_Row : Row
    {
        #region Proprietes
        /// <summary>
        /// Has no setter because PCP_ID is the column that ProductCpy_Table sets as its sChampId.
        /// </summary>
        public object PCP_ID { get { return this["PCP_ID"]; } }
        public object PRD_ID { get { return this["PRD_ID"]; } set { this["PRD_ID"] = value; } }
        public object CPY_ID { get { return this["CPY_ID"]; } set { this["CPY_ID"] = value; } }
        public object PNT_ID { get { return this["PNT_ID"]; } set { this["PNT_ID"] = value; } }
        public object TRT_ID { get { return this["TRT_ID"]; } set { this["TRT_ID"] = value; } }
        public object PCP_QTE { get { return this["PCP_QTE"]; } set { this["PCP_QTE"] = value; } }
        public object PCP_QTEAVA { get { return this["PCP_QTEAVA"]; } set { this["PCP_QTEAVA"] = value; } }
        public object PCP_QTEPURCH { get { return this["PCP_QTEPURCH"]; } set { this["PCP_QTEPURCH"] = value; } }
        public object PCP_QTERES { get { return this["PCP_QTERES"]; } set { this["PCP_QTERES"] = value; } }
        public object PCP_QTEOPT { get { return this["PCP_QTEOPT"]; } set { this["PCP_QTEOPT"] = value; } }
        #endregion

        #region Constructeurs

        // constructeur1
        public ProductCpy_Row(DataRow dtRow)
            : base(dtRow)
        { }
        // constructeur2
        public ProductCpy_Row(DataTable dt)
            : base(dt)
        { }
        #endregion

        #region Methodes
        /// <summary>
        /// Sets all five quantity columns to the double 0.0 and leaves every id column untouched,
        /// so those keep whatever the caller or the database supplies.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.PCP_QTE = 0.0;
            this.PCP_QTEAVA = 0.0;
            this.PCP_QTEPURCH = 0.0;
            this.PCP_QTERES = 0.0;
            this.PCP_QTEOPT = 0.0;
        }
        #endregion
    }
}
