using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Base.Prof_Mat
{
    /// <summary>
    /// Data representation for a row
    /// </summary>
    public class Prof_Mat_Row : Row, ValvoNia.Base.Data.IMandatoryPropertyObject
    {
        /// <summary>
        /// MAT_ID column
        /// </summary>
        public object MAT_ID { get { return this["MAT_ID"]; } set { this["MAT_ID"] = value; } }
        /// <summary>
        /// PRF_ID column
        /// </summary>
        public object PRF_ID { get { return this["PRF_ID"]; } set { this["PRF_ID"] = value; } }
        /// <summary>
        /// CPY_ID column
        /// </summary>
        public object CPY_ID { get { return this["CPY_ID"]; } set { this["CPY_ID"] = value; } }

        /// <summary>
        /// Constructor from a DataRow
        /// </summary>
        /// <param name="dtRow">DataRow of the data</param>
        public Prof_Mat_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Constructor of an empty line
        /// </summary>
        public Prof_Mat_Row(System.Data.DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Set default values (used on new row creation)
        /// </summary>
        public override void SetDefaultValue()
        {
            // Creation and modification stamps both take the local time at which the row is
            // created.
            DATC = DateTime.Now;
            DATM = DateTime.Now;
            // -1 stands in for a material that has not been chosen yet, and the column still holds
            // a value.
            MAT_ID = -1;
        }

        public bool IsMandatoryField(string columnName)
        {
            // Only the material and profile links are required; CPY_ID and the stamps may stay
            // empty.
            if (columnName == "MAT_ID" || columnName == "PRF_ID")
            {
                return true;
            }
            return false;
        }
    }
}
