/*
 * Wraps one data row and exposes four of its columns, ASS_ID, PCE_ID, KPCE_TYP and SUP_ID, as
 * untyped object properties. Each getter and setter goes through the base Row indexer with the
 * property's own name, so every property maps to the column spelled exactly like it.
 */
using System.Data;
using Jalvavel.Logic.Objects;
using NormeLin;

namespace NormeLin.Plm.KeyAss_Typ {
    public class KeyAss_Typ_Row : Row {
        public object ASS_ID
        {
            get
            {
                return this[nameof(ASS_ID)];
            }

            set
            {
                this[nameof(ASS_ID)] = value;
            }
        }

        public object PCE_ID
        {
            get
            {
                return this[nameof(PCE_ID)];
            }

            set
            {
                this[nameof(PCE_ID)] = value;
            }
        }

        public object KPCE_TYP
        {
            get
            {
                return this[nameof(KPCE_TYP)];
            }

            set
            {
                this[nameof(KPCE_TYP)] = value;
            }
        }

        public object SUP_ID
        {
            get
            {
                return this[nameof(SUP_ID)];
            }

            set
            {
                this[nameof(SUP_ID)] = value;
            }
        }

        /// <summary>
        /// One constructor wraps an existing DataRow, and the other passes a DataTable to the base
        /// Row.
        /// </summary>
        public KeyAss_Typ_Row(DataRow dtRow) : base(dtRow) {
        }

        public KeyAss_Typ_Row(DataTable dt) : base(dt) {
        }
    }
}
