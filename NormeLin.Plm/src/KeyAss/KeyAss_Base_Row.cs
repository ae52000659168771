/*
 * Base row for the keyass table, exposing its columns as untyped properties that read and write
 * the underlying DataRow through the indexer with the cs column names. The copy constructor builds
 * a new row from another row's committed values rather than its pending edits.
 */
using NormeLin;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Plm.KeyAss
{
    /// <summary>
    /// Shows the two ID columns in the debugger in place of the type name.
    /// </summary>
    [DebuggerDisplay("ASS_ID={this.ASS_ID}, PCE_ID={this.PCE_ID}")]
    public abstract class KeyAss_Base_Row : Row
    {
        #region Properties

        #region t_keyass

        public object ASS_ID
        {
            get { return this[cs.Col_keyass_ASS_ID]; }
            set { this[cs.Col_keyass_ASS_ID] = value; }
        }


        public object PCE_ID
        {
            get { return this[cs.Col_keyass_PCE_ID]; }
            set { this[cs.Col_keyass_PCE_ID] = value; }
        }

        public object KEYR_QTY
        {
            get { return this[cs.Col_keyass_KEYR_QTY]; }
            set { this[cs.Col_keyass_KEYR_QTY] = value; }
        }
        public object KPCE_TYP
        {
            get { return this[cs.Col_keyass_KPCE_TYP]; }
            set { this[cs.Col_keyass_KPCE_TYP] = value; }
        }

        public object SUP_ID
        {
            get { return this[cs.Col_keyass_SUP_ID]; }
            set { this[cs.Col_keyass_SUP_ID] = value; }
        }

        public object SUP_NAM
        {
            get { return this[cs.Col_keyass_SUP_NAM]; }
            set { this[cs.Col_keyass_SUP_NAM] = value; }
        }
        #endregion

        #endregion

        #region Constructors

        public KeyAss_Base_Row(DataRow dtRow)
            : base(dtRow)
        {


        }

        public KeyAss_Base_Row(DataTable dt)
          : base(dt)
        {
        }

        public KeyAss_Base_Row(DataTable dt, KeyAss_Base_Row obj)
            : base(dt)
        {
            // Values come from the Original version, so edits pending on obj are not copied, and a
            // row that was only added and never accepted has no Original version, so reading it
            // throws; only ASS_ID, PCE_ID and KEYR_QTY are carried over.
            this.ASS_ID = obj.DataRow[cs.Col_keyass_ASS_ID, DataRowVersion.Original];
            this.PCE_ID = obj.DataRow[cs.Col_keyass_PCE_ID, DataRowVersion.Original];
            this.KEYR_QTY = obj.DataRow[cs.Col_keyass_KEYR_QTY, DataRowVersion.Original];
        }
        #endregion
    }
}
