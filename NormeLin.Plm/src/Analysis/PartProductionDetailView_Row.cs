/*
 * Exposes one row of the production detail result as object properties, most read straight from a
 * column and none with a setter. Through IReadOnlyPropertyObject every row reports itself as not
 * deletable and every property as read-only. INFO_PDE, NB_NOT_PRODUCED and NB_PART_NOT_PRODUCED
 * are computed from other columns on each read rather than stored.
 */
using System;
using System.Data;

using ValvoNia.Base.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Analysis
{
    public class PartProductionDetailView_Row : Row, IReadOnlyPropertyObject
    {
        #region CONSTRUCTORS
        public PartProductionDetailView_Row(System.Data.DataRow dtRow) : base(dtRow){}
        public PartProductionDetailView_Row(System.Data.DataTable dt) : base(dt){}
        #endregion

        #region IROPERTYOBJECT
        /// <summary>
        /// Returns false for every row.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }
        /// <summary>
        /// Returns true for any property name, including names the row does not have.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            return true;
        }
        #endregion

        

		public object MEF_NAM { get { return this[lm.iwe(2031973)]; } }
		public object TYP { get { return this[lm.iwe(2031988)]; } }
		public object REF { get { return this[lm.iwe(2031944)]; } }
        public object INFO_PDE { get {
            // Joins TYP, trimmed and passed through Traduction.TradWord, to the trimmed REF with a
            // separator fragment between them; REF is not translated.
            return Traduction.TradWord(TYP.ToString().Trim()) + lm.iwe(2031948) + REF.ToString().Trim(); } }
        public object WS_NAM { get { return this[lm.iwe(2031950)]; } }
        public object FAS_NAM { get { return this[lm.iwe(2031941)]; } }
        public object JOB_NAM { get { return this[lm.iwe(2031965)]; } }
        public object PCS_QTY { get { return this[lm.iwe(2031957)]; } }
        public object NB_PART { get { return this[lm.iwe(2031917)]; } }
        public object NB_PRODUCT { get { return this[lm.iwe(2031909)]; } }
        /// <summary>
        /// Ordered minus produced: for PCS_QTY 10 and NB_PRODUCT 4 this gives 6, and it goes
        /// negative when more were produced than ordered.
        /// </summary>
        public object NB_NOT_PRODUCED { get { return PCS_QTY.ToInt32() - NB_PRODUCT.ToInt32(); } }
        public object NB_PART_NOT_PRODUCED { get
            {
                if (NB_PART.ToInt32() > 0)
                {
                    // The integer division runs first, so for PCS_QTY 10, NB_PART 3 and NB_PRODUCT
                    // 4 this gives 6 * (10 / 3) = 6 * 3 = 18; an NB_PART of zero or less returns 0
                    // and never divides.
                    return NB_NOT_PRODUCED.ToInt32() * (PCS_QTY.ToInt32() / NB_PART.ToInt32());
                }
                return 0;
            } }
        public object WS_CON { get { return this[lm.iwe(2031809)]; } }
        public object SUP_NAM { get { return this[lm.iwe(2035905)]; } }
        public object SHP_NAM { get { return this[lm.iwe(2040921)]; } }
        public object CAR_NAM { get { return this[lm.iwe(2042742)]; } }
        public object SHP_STATUS { get { return this[lm.iwe(2042702)]; } }
        public object CAR_STATUS { get { return this[lm.iwe(2042704)]; } }
        public object SHP_STA_DATE { get { return this[lm.iwe(2042667)]; } }
        public object CAR_STA_DATE { get { return this[lm.iwe(2042672)]; } }
        public object BAR_GUID { get { return this[lm.iwe(2042629)]; } }

    }
}
