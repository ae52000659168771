/*
 * Row wrapper for TREATMENT_TOOLING that pairs a TRT_ID with a TOL_ID, each exposed as an untyped
 * Object read and written through the base indexer by column name. Unlike Treatment_Strict_Row, it
 * declares no SetDefaultValue override.
 */
using System;
using System.Data;

namespace NormeLin.Base.Treatment_Tooling
{
    /// <summary>
    /// Ligne de la table TREATMENT_TOOLING 
    /// </summary>
    public class Treatment_Tooling_Row : Row
    {
        #region Fields TRT_ID

        public Object TRT_ID
        {
            get { return this["TRT_ID"]; }
            set { this["TRT_ID"] = value; }
        }

        #endregion

        #region Fields TOL_ID

        public Object TOL_ID
        {
            get { return this["TOL_ID"]; }
            set { this["TOL_ID"] = value; }
        }

        #endregion



        public Treatment_Tooling_Row(DataRow dtRow)
            : base(dtRow) { }
        public Treatment_Tooling_Row(DataTable dt)
            : base(dt) { }
    }
}
