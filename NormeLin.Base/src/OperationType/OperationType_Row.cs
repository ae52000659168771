/*
 * Gives named access to the columns of one row, with each property reading and writing the
 * underlying row through its indexer as an untyped object, so callers convert values themselves. A
 * row is built either around an existing DataRow or for a DataTable; the DataTable form is the one
 * OperationType_Table.OnAddingNew uses, and SetDefaultValue then fills seven columns before the
 * row is registered.
 */
using ValvoNia.Base;
using System;
using System.Data;

namespace NormeLin.Base.OperationType
{
    public class OperationType_Row : Row
    {
        #region Properties

        public object OTY_ID
        {
            get { return this[ed.azm(467496)]; }
            set { this[ed.azm(467507)] = value; }
        }

        public object OTY_NAM
        {
            get { return this[ed.azm(467514)]; }
            set { this[ed.azm(467458)] = value; }
        }

        public object OTY_DES
        {
            get { return this[ed.azm(467466)]; }
            set { this[ed.azm(467474)] = value; }
        }

        public object OTY_DUR
        {
            get { return this[ed.azm(467482)]; }
            set { this[ed.azm(467938)] = value; }
        }

        public object OTY_ACT
        {
            get { return this[ed.azm(467946)]; }
            set { this[ed.azm(467954)] = value; }
        }

        public object SEC_ID
        {
            get { return this[ed.azm(467962)]; }
            set { this[ed.azm(467965)] = value; }
        }

        public object OTY_PLAN
        {
            get { return this[ed.azm(467908)]; }
            set { this[ed.azm(467917)] = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Wraps an existing DataRow rather than creating a new one.
        /// </summary>
        public OperationType_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Creates a row for the given table; OperationType_Table.OnAddingNew uses this form before
        /// filling in defaults.
        /// </summary>
        public OperationType_Row(DataTable dt) : base(dt)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Writes empty strings to two columns, 0 to two, and 1 to one, then stamps CurrentUser.ID
        /// and the local time from DateTime.Now. It is called from OnAddingNew right after
        /// construction.
        /// </summary>
        public override void SetDefaultValue()
        {
            this[ed.azm(467930)] = string.Empty;
            this[ed.azm(467900)] = 0;
            this[ed.azm(467874)] = string.Empty;
            this[ed.azm(467882)] = 1;
            this[ed.azm(467890)] = 0;
            this[ed.azm(467844)] = CurrentUser.ID;
            this[ed.azm(467899)] = DateTime.Now;
        }

        #endregion Methods
    }
}
