/*
 * Gives a typed view of one SLOT record, each property reading or writing the same-named column as
 * an untyped object. Unlike Section_Row, SLO_ID has a setter. PAL_ID is filled from the constant 0
 * column that Slot_Factory's query adds.
 */
using System.Data;

namespace NormeLin.Base.Slot
{
    public class Slot_Row : Row
    {
        public object SLO_ID
        {
            get
            {
                return this["SLO_ID"];
            }
            set
            {
                this["SLO_ID"] = value;
            }
        }

        public object SLO_NAM
        {
            get
            {
                return this["SLO_NAM"];
            }
            set
            {
                this["SLO_NAM"] = value;
            }
        }

        public object SLO_DES
        {
            get
            {
                return this["SLO_DES"];
            }
            set
            {
                this["SLO_DES"] = value;
            }
        }

        public object SLO_ID_EXT
        {
            get
            {
                return this["SLO_ID_EXT"];
            }
            set
            {
                this["SLO_ID_EXT"] = value;
            }
        }

        public object STR_ID
        {
            get
            {
                return this["STR_ID"];
            }
            set
            {
                this["STR_ID"] = value;
            }
        }

        public object LOC_ID
        {
            get
            {
                return this["LOC_ID"];
            }
            set
            {
                this["LOC_ID"] = value;
            }
        }

        public object PAL_ID
        {
            get
            {
                return this["PAL_ID"];
            }
            set
            {
                this["PAL_ID"] = value;
            }
        }

        /// <summary>
        /// Wraps an existing DataRow.
        /// </summary>
        public Slot_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Slot_Row(DataTable dt) : base(dt)
        {
        }
    }
}
