/*
 * Typed row for PART_TYPE with object-valued column accessors, a system flag test, and defaults
 * that mark new rows as type 0 and non-system.
 */
using System.Data;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Part_Type
{
    [System.Diagnostics.DebuggerDisplay("PCE_TYP_ID={this.PCE_TYP_ID}, PCE_TYP_NAM={this.PCE_TYP_NAM}")]
    public class Part_Type_Row : Row
    {
        public object PCE_TYP_ID
        {
            get { return this["PCE_TYP_ID"]; }
            set { this["PCE_TYP_ID"] = value; }
        }
        public object PCE_TYP_NAM
        {
            get { return this["PCE_TYP_NAM"]; }
            set { this["PCE_TYP_NAM"] = value; }
        }
        public object PCE_TYP_DES
        {
            get { return this["PCE_TYP_DES"]; }
            set { this["PCE_TYP_DES"] = value; }
        }
        public object PCE_TYP_TYP
        {
            get { return this["PCE_TYP_TYP"]; }
            set { this["PCE_TYP_TYP"] = value; }
        }
				public object PCE_TYP_SYS
				{
					get { return this["PCE_TYP_SYS"]; }
					set { this["PCE_TYP_SYS"] = value; }
				}

				#region CONSTRUCTORS
				public Part_Type_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        public Part_Type_Row(DataTable dt)
            : base(dt)
        {
        }
        #endregion CONSTRUCTORS


        /// <summary>
        /// True only when PCE_TYP_SYS converts to 1; 0, 2 or any other value gives false.
        /// </summary>
        public bool IsSystem()
        {
            return PCE_TYP_SYS.ToInt32() == 1;
        }


        /// <summary>
        /// Setting PCE_TYP_TYP to 0 makes new rows match Part_Type_Table.FindName, which only
        /// accepts type 0. Setting PCE_TYP_SYS to 0 makes IsSystem return false.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();

            this.PCE_TYP_TYP = 0;
            this.PCE_TYP_SYS = 0;
        }
    }
}
