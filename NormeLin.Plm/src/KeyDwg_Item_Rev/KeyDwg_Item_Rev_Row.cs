/*
 * Row over KEYDWG_ITEM_REV that adds the revision range columns KEYDI_REV_DEB and KEYDI_REV_FIN to
 * what KeyDwg_Item_Base_Row provides; each constructor only forwards to the base.
 */
using System.Data;
using NormeLin.Plm.KeyDwg_Item;

namespace NormeLin.Plm.KeyDwg_Item_Rev
{
    public class KeyDwg_Item_Rev_Row: KeyDwg_Item_Base_Row
    {
        public object KEYDI_REV_DEB { get { return this["KEYDI_REV_DEB"]; } set { this["KEYDI_REV_DEB"] = value; } }
        public object KEYDI_REV_FIN { get { return this["KEYDI_REV_FIN"]; } set { this["KEYDI_REV_FIN"] = value; } }

        public KeyDwg_Item_Rev_Row(DataRow dtRow)
          : base(dtRow)
        {
        }
        public KeyDwg_Item_Rev_Row(DataTable dt)
          : base(dt)
        {
        }

        /// <summary>
        /// Creates a row in dt starting from an existing KEYDWG_ITEM row; the base constructor
        /// decides which values carry over.
        /// </summary>
        public KeyDwg_Item_Rev_Row(DataTable dt, KeyDwg_Item_Row KeyDwgItemrow)
          : base(dt, KeyDwgItemrow)
        {
        }

    }
}
