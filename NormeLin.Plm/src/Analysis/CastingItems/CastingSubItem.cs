/*
 * Child row listed beneath a CastingItem when it is expanded. Its Expand always reads "-" and
 * ignores writes. It blanks the nesting, workstation, dimension, unit and date columns, and shows
 * its DisplayName in the FFC_NEST column. The parent CastingItem is required at construction and
 * supplies the secondary sort value.
 */
using ValvoNia.Base.Collections;
using System;
using System.Data;

namespace NormeLin.Plm.Analysis.CastingItems
{
    public class CastingSubItem : CastingItems_Row, IExpandChildObject
    {
        #region Propriétées

        public override object Expand
        {
            get
            {
                return "-";
            }
            set
            {
            }
        }

        public override object CST_NAM => DBNull.Value;

        public override object CST_SUP => DBNull.Value;

        /// <summary>
        /// FFC_NEST shows this row's label, which is the part label when PCE_NAM is set.
        /// </summary>
        public override object FFC_NEST => DisplayName;

        public override object MEF_NAM => DBNull.Value;

        public override object NES_BON => DBNull.Value;

        public override object FFC_TYP => DBNull.Value;

        public override object WS_NAM => DBNull.Value;

        public override object WS_NEXT => DBNull.Value;

        public override object PCS_ID => DBNull.Value;

        public override object FFC_PRF => DBNull.Value;

        public override object FFC_LEN => DBNull.Value;

        public override object FFC_WDT => DBNull.Value;

        public override object NST_UNI => DBNull.Value;

        public override object DATE_DEBUT => DBNull.Value;

        public override object DATE_FIN => DBNull.Value;

        #endregion

        #region Propriétées

        private CastingItem castingItem = null;
        public IExpandParentObject<IExpandChildObject> ParentRow => (IExpandParentObject<IExpandChildObject>)this.castingItem;


        /// <summary>
        /// SecondOrder is the absolute value of the parent's ITM_ORD, so -3 gives 3. It is -1 only
        /// without a parent.
        /// </summary>
        public int SecondOrder
        {
            get
            {
                if (castingItem != null)
                {
                    return Math.Abs(Convert.ToInt32(this.castingItem.ITM_ORD));
                }
                else
                {
                    return -1;
                }
            }
        }

        #endregion

        #region Création / Destruction


        /// <summary>
        /// Throws ArgumentNullException when no parent row is given.
        /// </summary>
        public CastingSubItem(DataRow dataRow, CastingItems_Table castingItemsTable, CastingItem parentRow) :
            base(dataRow, castingItemsTable)
        {
            if (parentRow == null)
            {
                throw new ArgumentNullException();
            }
            this.castingItem = parentRow;
        }

        #endregion
    }
}
