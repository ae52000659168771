/*
 * Gives a typed view of one SECTION record, each property reading or writing the same-named column
 * as an untyped object. SEC_ID has no setter because the table declares it as its key.
 */
using System.Data;

namespace NormeLin.Base.Section
{
    public class Section_Row : Row
    {
        public object SEC_ID
        {
            get
            {
                return this["SEC_ID"];
            }
        }

        public object SEC_NAM
        {
            get
            {
                return this["SEC_NAM"];
            }
            set
            {
                this["SEC_NAM"] = value;
            }
        }

        public object SEC_DES
        {
            get
            {
                return this["SEC_DES"];
            }
            set
            {
                this["SEC_DES"] = value;
            }
        }

        public Section_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Section_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Applies no defaults.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
