/*
 * Holds one read-only summary entry: a type id paired with a duration, both set by the
 * constructor. Every property reports as read-only and deletion is refused.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.EmployeeScheduling
{
    public class FbkEmployeeSummaryRow : IReadOnlyPropertyObject
    {
        public object FbkTypId
        {
            get
            {
                // Ids below 1, including the -1 field default, are exposed as null rather than as
                // a number.
                if (fbkTypId < 1) return null;
                return this.fbkTypId;
            }
            set
            {
                // Any value stored here that ends up below 1 reads back as null from the getter.
                this.fbkTypId = value.ToInt32(0);
            }
        }

        public double FbkDur
        {
            get
            {
                return this.fbkDur;
            }
        }

        private int fbkTypId = -1;
        private double fbkDur = -1.0;

        public FbkEmployeeSummaryRow(int id, double duration)
        {
            this.fbkTypId = id;
            this.fbkDur = duration;
        }

        #region IReadOnlyPropertyObject

        /// <summary>
        /// Returns true for every property name, so the whole row is read-only.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            return true;
        }

        #endregion IReadOnlyPropertyObject

        #region IEditObject

        /// <summary>
        /// Rows in FbkEmployeeSummaryView are replaced by its Fill rather than deleted one by one.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }

        #endregion IEditObject
    }
}
