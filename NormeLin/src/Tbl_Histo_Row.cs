/*
 * Wraps one DataRow and exposes its TBH_ID column through the base Row indexer; the property has
 * only a getter, so the key cannot be assigned through this class.
 */
using System;
using NormeLin;
using System.Data;

namespace NormeLin
{
    namespace Tbl_Histo
    {
        public class Tbl_Histo_Row : Row
        {
            #region Properties
            public Object TBH_ID
            {
                get { return this[Tbl_Histo_Cst.sTBH_ID]; }
            }
            #endregion

            #region Constructors
            public Tbl_Histo_Row(DataRow dtRow) : base(dtRow) { }
            public Tbl_Histo_Row(DataTable dt) : base(dt) { }
            #endregion

            #region Methods
            public override void SetDefaultValue() {
                base.SetDefaultValue();
            }
            #endregion
        }
    }

}
