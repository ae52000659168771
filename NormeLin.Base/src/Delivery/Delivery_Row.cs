using System.Data;

namespace NormeLin.Base.Delivery
{
	/// <summary>
	/// Classe générée par le logiciel
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("ORD_ID={this.ORD_ID}, DLV_ID={this.DLV_ID}, EMP_ID={this.EMP_ID}, DLV_DATE={this.DLV_DATE}, DLV_NUMBER={this.DLV_NUMBER}")]
	public class Delivery_Row : Row
	{
		/// <summary>
		/// DLV_ID
		/// </summary>
		public object DLV_ID
		{
			get { return this["DLV_ID"]; }
			set { this["DLV_ID"] = value; }
		}

		/// <summary>
		/// ORD_ID
		/// </summary>
		public object ORD_ID
		{
			get { return this["ORD_ID"]; }
			set { this["ORD_ID"] = value; }
		}

		/// <summary>
		/// EMP_ID
		/// </summary>
		public object EMP_ID
		{
			get { return this["EMP_ID"]; }
			set { this["EMP_ID"] = value; }
		}

		/// <summary>
		/// DLV_NUMBER
		/// </summary>
		public object DLV_NUMBER
		{
			get { return this["DLV_NUMBER"]; }
			set { this["DLV_NUMBER"] = value; }
		}

		/// <summary>
		/// DLV_DATE
		/// </summary>
		public object DLV_DATE
		{
			get { return this["DLV_DATE"]; }
			set { this["DLV_DATE"] = value; }
		}

        public object DLV_CMT1
        {
            get { return this["DLV_CMT1"]; }
            set { this["DLV_CMT1"] = value; }
        }
        public object DLV_CMT2
        {
            get { return this["DLV_CMT2"]; }
            set { this["DLV_CMT2"] = value; }
        }
        public object DLV_CMT3
        {
            get { return this["DLV_CMT3"]; }
            set { this["DLV_CMT3"] = value; }
        }

        public object DLV_TOTAL_AMOUNT
        {
            get { return this["DLV_TOTAL_AMOUNT"]; }
            set { this["DLV_TOTAL_AMOUNT"] = value; }
        }

        /// <summary>
        /// Read-only; only present when the row comes from a query that returns DLD_ID, otherwise
        /// DBNull.
        /// </summary>
        public object DLD_ID
        {
            get
            {
                // Rows loaded from DELIVERY alone have no DLD_ID column, so the check avoids
                // reading a missing column.
                if (base.ContainProperty("DLD_ID"))
                    return this["DLD_ID"];
                else
                    return System.DBNull.Value;
            }
        }

		/// <summary>
		/// Wraps an existing DataRow.
		/// </summary>
		public Delivery_Row(DataRow dtRow) : base(dtRow) {}
		/// <summary>
		/// Creates a row bound to the given table's schema.
		/// </summary>
		public Delivery_Row(DataTable dt) : base(dt) {}

		/// <summary>
		/// Attention : ne pas placer d'instructions Try Catch dans cette méthode, ni placer de call à des méthodes qui pourraient renvoyer des exceptions (test sur champs null non pris en charge)
		/// </summary>
		public override void SetDefaultValue() 	
		{
		}
	}
}
