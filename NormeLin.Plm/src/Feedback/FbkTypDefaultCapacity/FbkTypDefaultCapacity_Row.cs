/*
 * Wraps one FBK_TYP_DEFAULT_CAPACITY data row with named accessors, defaults for new rows, and the
 * read-only and delete rules of IReadOnlyPropertyObject.
 */
using System;
using System.Data;
using ValvoNia.Cn;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Data;

namespace NormeLin.Plm.Feedback.FbkTypDefaultCapacity 
{
    [System.Diagnostics.DebuggerDisplay("{this.FDB_TYP_ID}, {this.FBD_DAY}, {this.FBD_DUR}")]
    public class FbkTypDefaultCapacity_Row : Row, IReadOnlyPropertyObject
    {

        #region primary keys
        // table-specific fields
        public object FDB_TYP_ID
        {
            get { return this["FDB_TYP_ID"]; }
            set { this["FDB_TYP_ID"] = value; }
        }
        #endregion

        #region fields
        public object FBD_DAY
        {
            get { return this["FBD_DAY"]; }
            set { this["FBD_DAY"] = value; }
        }
        public object FBD_DUR
        {
            get { return this["FBD_DUR"]; }
            set { this["FBD_DUR"] = value; }
        }
        public object FBD_ENABLED
        {
            get { return this["FBD_ENABLED"]; }
            set { this["FBD_ENABLED"] = value; }
        }
        #endregion

        #region derived fields
        public object FDB_TYP_NAM
        {
            // The column exists only when the loading query selected it, as GetByCpyId does;
            // otherwise DBNull.Value is returned.
            get { return ContainProperty("FDB_TYP_NAM") ? this["FDB_TYP_NAM"] : DBNull.Value; }
        }
        #endregion

        public FbkTypDefaultCapacity_Row(DataRow dtRow) : base(dtRow)
        {

        }

        public FbkTypDefaultCapacity_Row(DataTable dt) : base(dt)        {

        }

        public override void SetDefaultValue()
        {
            // Base defaults are applied first, so these three values override any set there.
            // FBD_ENABLED = 1 leaves FBD_DAY editable on new rows.
            base.SetDefaultValue();
            FBD_DAY = -1;
            FBD_DUR = 0;
            FBD_ENABLED = 1;
        }

        public bool IsReadOnlyProperty(string propertyName)
        {
            // Only FBD_DAY can become read-only, and only when FBD_ENABLED converts to false, for
            // example when it holds 0; every other property stays editable.
            if (propertyName == "FBD_DAY" && FBD_ENABLED.ToBoolean() == false)
                return true;

            return false;
        }

        public bool CanDeleteObject()
        {
            // Rows of this type are never reported as deletable.
            return false;
        }
    }
}
