/*
 * Records one stock row's identifying values so that a later row can be recognized as the same
 * piece. SetWithNestDorrevikRow copies the columns of a Neststk_Row into untyped fields, or
 * callers fill them through the properties. EqualsNestDorrevikRow then converts both sides column
 * by column and reports a match only when all fourteen compared columns agree. The two methods
 * share only these fields, and nothing resets them between calls, so a second Set simply
 * overwrites them.
 */
using System;
using NormeLin.Plm.LinearAuto;
using DevComponents;
using NormeLin;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Holds one reserved stock piece as loose values, so each field keeps whatever type the stock
    /// record supplied. Fields are compared only after conversion in EqualsNestDorrevikRow.
    /// </summary>
    internal class StockBlocked
    {
        /// <summary>
        /// Each field keeps the raw value from the row with no conversion, so an id may be stored
        /// as an int, a decimal or a string; equality is decided later on converted values, not
        /// here.
        /// </summary>
        private object _prfId;
        private object _matId;
        private object _trtId;
        private object _nstLen;
        private object _nstWdt;
        private object _nstCst;
        private object _nstLoc;
        private object _nstStr;
        private object _strId;
        private object _locId;
        private object _nstTyp;
        /// <summary>
        /// _cntId has no property, so only SetWithNestDorrevikRow can fill it; an instance built
        /// through the setters alone still compares CNT_ID in EqualsNestDorrevikRow with this field
        /// left null.
        /// </summary>
        private object _cntId;

        private object _comId;

        private object _nstOrd;
        /// <summary>
        /// The properties below read and write their fields directly with no checks or conversion;
        /// the upper-case names match the row columns they are copied from.
        /// </summary>
        public object PRF_ID
        {
            get
            {

                return _prfId;
            }
            set
            {

                this._prfId = value;
            }
            }
        public object MAT_ID
        {
            get
            {

                return _matId;
            }
            set
            {

                this._matId = value;
            }
            }
        public object TRT_ID
        {
            get
            {

                return _trtId;
            }
            set
            {

                this._trtId = value;
            }
            }
        public object NST_LEN
        {
            get
            {

                return _nstLen;
            }
            set
            {

                this._nstLen = value;
            }
            }
        public object NST_WDT
        {
            get
            {

                return _nstWdt;
            }
            set
            {

                this._nstWdt = value;
            }
            }
        public object NST_CST
        {
            get
            {

                return _nstCst;
            }
            set
            {

                this._nstCst = value;
            }
            }
        public object NST_LOC
        {
            get
            {

                return _nstLoc;
            }
            set
            {

                this._nstLoc = value;
            }
            }
        public object NST_STR
        {
            get
            {

                return _nstStr;
            }
            set
            {

                this._nstStr = value;
            }
            }
        public object STR_ID
        {
            get
            {

                return _strId;
            }
            set
            {

                this._strId = value;
            }
            }
        public object LOC_ID
        {
            get
            {

                return _locId;
            }
            set
            {

                this._locId = value;
            }
            }
        /// <summary>
        /// Quantity is the only typed field. It is not part of the match in EqualsNestDorrevikRow, so
        /// two pieces that differ only in quantity count as equal.
        /// </summary>
        private int _qty;
        public int Qty
        {
            get
            {

                return _qty;
            }
            set
            {

                this._qty = value;
            }
            }
        public object NST_TYP
        {
            get
            {

                return _nstTyp;
            }
            set
            {

                this._nstTyp = value;
            }
            }
        public object COM_ID
        {
            get
            {

                return _comId;
            }
            set
            {

                this._comId = value;
            }
            }
        public object NST_ORD
        {
            get
            {

                return _nstOrd;
            }
            set
            {

                this._nstOrd = value;
            }
            }
        /// <summary>
        /// Every field starts out null. Call SetWithNestDorrevikRow or set the properties before calling
        /// EqualsNestDorrevikRow, because that method calls ToString on several fields.
        /// </summary>
        public StockBlocked()
        {
        }

        /// <summary>
        /// Replaces every field from the row, including _cntId, reading the columns through the
        /// Neststk_Base_Row type; calling it again with another row reuses the same instance for
        /// that row.
        /// </summary>
        public void SetWithNestDorrevikRow(NormeLin.Plm.Neststk.Neststk_Row nestDorrevikRow)
        {
            this._prfId = ((NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow).PRF_ID;
            this._matId = ((NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow).MAT_ID;
            this._trtId = ((NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow).TRT_ID;
            this._nstLen = ((NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow).NST_LEN;
            this._nstWdt = ((NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow).NST_WDT;
            this._nstCst = ((NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow).NST_CST;
            this._nstLoc = ((NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow).NST_LOC;
            this._nstStr = ((NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow).NST_STR;
            this._strId = ((NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow).STR_ID;
            this._locId = ((NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow).LOC_ID;
            // Qty comes from the used-quantity column, not from a stock quantity, and is the only
            // value converted on the way in, through ToInt32 with 0 as its argument.
            this._qty = ((object)nestDorrevikRow.NST_USED_QTY).ToInt32(0);
            this._nstTyp = ((NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow).NST_TYP;
            this._cntId = ((NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow).CNT_ID;
            this._comId = ((NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow).COM_ID;
            this._nstOrd = ((NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow).NST_ORD;
        }

        public bool EqualsNestDorrevikRow(NormeLin.Plm.Neststk.Neststk_Row nestDorrevikRow)
        {
            NormeLin.Plm.Neststk.Neststk_Base_Row row = (NormeLin.Plm.Neststk.Neststk_Base_Row)nestDorrevikRow;
            return this._prfId.ToInt32(0) == ((object)row.PRF_ID).ToInt32(0)
                && this._matId.ToInt32(0) == ((object)row.MAT_ID).ToInt32(0)
                && this._trtId.ToInt32(0) == ((object)row.TRT_ID).ToInt32(0)
                && this._nstLen.ToDouble(0d) == ((object)row.NST_LEN).ToDouble(0d)
                && this._nstWdt.ToDouble(0d) == ((object)row.NST_WDT).ToDouble(0d)
                && this._nstCst.ToString().Trim() == ((object)row.NST_CST).ToString().Trim()
                && this._nstLoc.ToString().Trim() == ((object)row.NST_LOC).ToString().Trim()
                && this._nstStr.ToString().Trim() == ((object)row.NST_STR).ToString().Trim()
                && this._strId.ToInt32(0) == ((object)row.STR_ID).ToInt32(0)
                && this._locId.ToInt32(0) == ((object)row.LOC_ID).ToInt32(0)
                && this._nstTyp.ToInt32(0) == ((object)row.NST_TYP).ToInt32(0)
                && this._cntId.ToInt32(0) == ((object)row.CNT_ID).ToInt32(0)
                && this._comId.ToInt32(0) == ((object)row.COM_ID).ToInt32(0)
                && this._nstOrd.ToString().Trim() == ((object)row.NST_ORD).ToString().Trim();
        }
    }
}
