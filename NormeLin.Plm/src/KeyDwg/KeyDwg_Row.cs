/*
 * Adds the KEYD_REV column, an integer ComNbRev view of the optional com_nb_rev column, and
 * defaults for new rows.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.KeyAss;
using System;
using System.Data;

namespace NormeLin.Plm.KeyDwg
{
    public class KeyDwg_Row : KeyDwg_Base_Row
    {
        public object KEYD_REV
        {
            get { return this["KEYD_REV"]; }
            set { this["KEYD_REV"] = value; }
        }
        /// <summary>
        /// Revision
        /// </summary>
        public int ComNbRev
        {
            get
            {
                // Returns 0 unless Param.GestionRevision is true, the column exists and holds a
                // non-null value; a stored 3 returns 3 only then.
                if (Param.GestionRevision is true)
                {
                    if (ContainProperty("com_nb_rev") is true && !this["com_nb_rev"].IsNullOrDbNull())
                    {
                        return Convert.ToInt32(this["com_nb_rev"]);
                    }
                }
                return 0;
            }
            set
            {
                // Writes whatever Param.GestionRevision is, and drops the value when the column is
                // absent.
                if (ContainProperty("com_nb_rev") is true)
                {
                    this["com_nb_rev"] = value;
                }
            }
        }

        public KeyDwg_Row(DataRow dtRow) : base(dtRow) { }
        public KeyDwg_Row(DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {
            // DWG_ID and ASS_ID are not defaulted.
            KEYD_REV = 0;
            KEYD_QTY = 1;
        }
    }
}
