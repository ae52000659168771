/*
 * Typed access to one employee/feedback-type row. Every property reads and writes the underlying
 * column by name. New rows start with EFB_DUR set to 0. CanDeleteObject reports the CanDeleteRows
 * flag of the owning EmployeeFbkTyp_Table.
 */
using System.Data;
using System.Diagnostics;





namespace NormeLin.Plm.EmployeeFbkTyp
{
    [DebuggerDisplay("EMP_ID={this.EMP_ID}, FDB_TYP_ID={this.FDB_TYP_ID}, SCD_ID={this.SCD_ID}, EFB_DATE={this.EFB_DATE}, EFB_DUR={this.EFB_DUR}")]
    public class EmployeeFbkTyp_Row : Row {
        public object EMP_ID {
	        get { return this["EMP_ID"]; }
	        set { this["EMP_ID"] = value; }
	    }
        public object FDB_TYP_ID {
	        get { return this["FDB_TYP_ID"]; }
	        set { this["FDB_TYP_ID"] = value; }
	    }

        public object SCD_ID
        {
            get { return this["SCD_ID"]; }
            set { this["SCD_ID"] = value; }
        }

        public object EFB_DATE {
	        get { return this["EFB_DATE"]; }
	        set { this["EFB_DATE"] = value; }
	    }
        public object EFB_DUR {
	        get { return this["EFB_DUR"]; }
	        set { this["EFB_DUR"] = value; }
	    }
        public object FDB_TYP_NAM
        {
            get { return this["FDB_TYP_NAM"]; }
            set { this["FDB_TYP_NAM"] = value; }
        }
        public EmployeeFbkTyp_Row(DataRow dtRow) : base(dtRow) {}
        public EmployeeFbkTyp_Row(DataTable dt) : base(dt) {}

        /// <summary>
        /// The base defaults are applied first, so this zero duration replaces anything the base
        /// set for EFB_DUR.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            this[EmployeeFbkTyp_Table.Description.Fields.EFB_DUR] = 0;
        }

        /// <summary>
        /// Returns false when the row has no table or belongs to a table of another type. Otherwise
        /// it returns that table's CanDeleteRows setting.
        /// </summary>
        public bool  CanDeleteObject()
        {
            bool _CanDeleteObject = false;
            if (this.Table != null)
            {
                if (this.Table is EmployeeFbkTyp_Table)
                {
                    _CanDeleteObject = ((EmployeeFbkTyp_Table)this.Table).CanDeleteRows;
                }
            }
            return _CanDeleteObject;
        }
    }

}
