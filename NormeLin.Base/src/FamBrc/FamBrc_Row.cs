/*
 * Typed row over the FAM_BRC columns. Each property reads or writes the column of the same name
 * through the base Row indexer and returns it as an untyped object, so a value may be DBNull and
 * callers convert it themselves.
 */
namespace NormeLin.Base.FamBrc
{
    using System.Data;
    using System.Runtime.CompilerServices;

    public class FamBrc_Row : Row
    {
        public FamBrc_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public FamBrc_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Adds no values, so a new row keeps whatever the base Row and its DataTable give it.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

        public object FAM_BRC_ID
        {
            get
            {
                return this["FAM_BRC_ID"];
            }

            set
            {
                this["FAM_BRC_ID"] = value;
            }
        }

        public object FAM_BRC_PID
        {
            get
            {
                return this["FAM_BRC_PID"];
            }

            set
            {
                this["FAM_BRC_PID"] = value;
            }
        }

        public object FAM_ID
        {
            get
            {
                return this["FAM_ID"];
            }

            set
            {
                this["FAM_ID"] = value;
            }
        }

        public object FAM_TYP
        {
            get
            {
                return this["FAM_TYP"];
            }

            set
            {
                this["FAM_TYP"] = value;
            }
        }

        public object CPY_ID
        {
            get
            {
                return this["CPY_ID"];
            }

            set
            {
                this["CPY_ID"] = value;
            }
        }
    }
}
