/*
 * Wraps one country record: CTY_ID is read-only and CTY_NAM read/write through the base Row
 * indexer, and SetDefaultValue leaves new rows unchanged.
 */
using System.Data;
using System.Diagnostics;

namespace NormeLin.Base.Country
{
    [DebuggerDisplay("CTY_ID={this.CTY_ID}, CTY_NAM={this.CTY_NAM}")]
    public class Country_Row : Row
    {
        /// <summary>
        /// No setter, so the id cannot be assigned through this row.
        /// </summary>
        public object CTY_ID
        {
            get { return this[ed.azm(89624)]; }
        }

        public object CTY_NAM
        {
            get { return this[ed.azm(90083)]; }
            set { this[ed.azm(90091)] = value; }
        }
        #region Fonction générique

        public Country_Row(DataRow dtRow) : base(dtRow) { } 
        public Country_Row(DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {
        }

        #endregion
    }
}
