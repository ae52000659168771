/*
 * Typed wrapper over one vehicle DataRow. Each property reads and writes the column of the same
 * name through the base indexer as an untyped object, so callers must cast. Resource follows a
 * parent relation to the linked resource row, and SetDefaultValue marks new rows as tractors.
 */
using System;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Plm.Ship.Vehicle
{
	/// <summary>
	/// Shows the id, name and class columns when the row is inspected in the debugger.
	/// </summary>
	[DebuggerDisplay("VHC_ID={this.VHC_ID}, VHC_NAM={this.VHC_NAM}, VHC_CLS_ID={this.VHC_CLS_ID}")]
    public class Vehicle_Row : Row, NormeLin.Base.Resource.IRowHasLinkedResource
	{
		public object VHC_ID
		{
			get
			{
				return this["VHC_ID"];
			}
			set
			{
				this["VHC_ID"] = value;
			}
		}

		public object CPY_ID
		{
			get
			{
				return this["CPY_ID"];
			}
			set
			{
				this["CPY_ID"] = value;
			}
		}

		public object VHC_NAM
		{
			get
			{
				return this["VHC_NAM"];
			}
			set
			{
				this["VHC_NAM"] = value;
			}
		}

		public object VHC_CLS_ID
		{
			get
			{
				return this["VHC_CLS_ID"];
			}
			set
			{
				this["VHC_CLS_ID"] = value;
			}
		}

		public object VHC_IMM
		{
			get
			{
				return this["VHC_IMM"];
			}
			set
			{
				this["VHC_IMM"] = value;
			}
		}

		public object VHC_IMM2
		{
			get
			{
				return this["VHC_IMM2"];
			}
			set
			{
				this["VHC_IMM2"] = value;
			}
		}

        public object RSC_ID
        {
            get { return this["RSC_ID"]; }
            set { this["RSC_ID"] = value; }
        }
        public object VHC_TYP
        {
            get { return this["VHC_TYP"]; }
            set { this["VHC_TYP"] = value; }
        }
        
        /// <summary>
        /// The resource row this vehicle is related to through the data relation of this name
        /// (ElnoRa.Data.Alridex's CarriageRowTaskItem follows it by name); null where the data set
        /// holds no such relation.
        /// </summary>
        public NormeLin.Plm.WorkResource.Resource.Resource_Row Resource
        {
            // nameof(Resource) gives "Resource", so the relation must carry exactly that name; the
            // parent is converted with ToSpRow and cast with as, so a row of another type also
            // yields null.
            get { return DataRow.GetParentRow(nameof(Resource)).ToSpRow() as NormeLin.Plm.WorkResource.Resource.Resource_Row; }
        }

        public Vehicle_Row(DataRow dtRow) : base(dtRow)
		{
		}
        public Vehicle_Row(DataTable dt) : base(dt) { }
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            // Set after the base defaults so that new rows start as Tracteur, overriding any base
            // value for this column.
            this.VHC_TYP = (Int32)VehicleTypesName.Tracteur;
        }
    }
}
