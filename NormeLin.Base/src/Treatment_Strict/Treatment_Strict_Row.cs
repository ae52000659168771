/*
 * Row wrapper for TREATMENT_STRICT. TRS_NAM and TRT_ID read and write the underlying column of the
 * same name through the base indexer, as untyped Object values, and the two constructors take
 * either an existing DataRow or a DataTable.
 */
using System;



namespace NormeLin.Base.Treatment_Strict
{
    /// <summary>
    /// Ligne de la table TREATMENT_STRICT 
    /// </summary>
    public class Treatment_Strict_Row : Row
    {
        #region TRS_NAM

        public Object TRS_NAM
        {
            get { return this["TRS_NAM"]; }
            set { this["TRS_NAM"] = value; }
        }

        #endregion

        #region TRT_ID

        public Object TRT_ID
        {
            get { return this["TRT_ID"]; }
            set { this["TRT_ID"] = value; }
        }

        #endregion


        public override void SetDefaultValue()
        {

        }

        public Treatment_Strict_Row(System.Data.DataRow dtRow)
            : base(dtRow) { }
        public Treatment_Strict_Row(System.Data.DataTable dt)
            : base(dt) { }
    }
}
