/*
 * Concrete keyass row adding the revision column, a quantity view that depends on the revision
 * setting, defaults for new rows and an up-to-date check passed three of its column names.
 */
using System;
using System.Data;
using ValvoNia.Cad;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.KeyAss
{
    public class KeyAss_Row : KeyAss_Base_Row 
    {

   #region Structure

   #endregion

   #region t_keyass

    public object KEYR_REV
    {
        get { return this[cs.Col_keyass_KEYR_REV]; }
        set { this[cs.Col_keyass_KEYR_REV] = value; }
    }

    public int ComNbRev
    {
        get {
            // The getter returns the stored quantity only when Param.GestionRevision is off and
            // the column exists, otherwise 0; e.g. quantity 4 reads as 4 with revision handling
            // off and as 0 with it on, and Convert.ToInt32 throws on DBNull.
            if (!Param.GestionRevision)
                if (ContainProperty(cs.Col_keyass_KEYR_QTY))
                    return Convert.ToInt32(this[cs.Col_keyass_KEYR_QTY]);
            return 0;
        }
        set {
            // Unlike the getter, the setter ignores Param.GestionRevision and writes whenever the
            // column exists.
            if (ContainProperty(cs.Col_keyass_KEYR_QTY))
                this[cs.Col_keyass_KEYR_QTY] = value;
        }
    }



    public KeyAss_Row(DataRow dtRow)
            : base(dtRow)
        {


        }

        public KeyAss_Row(DataTable dt)
          : base(dt)
        {
        }

        #endregion

        #region Methods

        #region public override void SetDefaultValue()

        /// <summary>
        /// The later write wins. When the quantity column exists, the row ends with quantity 1, the
        /// same as set just above.
        /// </summary>
        public override void SetDefaultValue()
        {
            KEYR_REV = 0;
            KEYR_QTY = 1;
            if (ContainProperty(cs.Col_keyass_KEYR_QTY))
                this[cs.Col_keyass_KEYR_QTY] = 1;
        }

        #endregion

        public bool IsUpToDate()
        {
            return base.IsUpToDate(cs.Col_keyass_KEYR_TS_UPD, cs.Col_keyass_KEYR_QTY, cs.Col_keyass_KPCE_TYP);
        }
        #endregion

    }
}
