/*
 * Wraps one PRODUCT_STRICT data row, exposing its PRDS_NAME and PRD_ID columns as untyped
 * properties that read and write through the base Row indexer by column name.
 */
using System.Data;
using System.Diagnostics;

namespace NormeLin.Base.Product_Strict
{
	[DebuggerDisplay("PRDS_NAME={this.PRDS_NAME}, PRD_ID={this.PRD_ID}")]
	public class Product_Strict_Row : Row
	{
		public object PRDS_NAME
		{
			get
			{
				return this["PRDS_NAME"];
			}
			set
			{
				this["PRDS_NAME"] = value;
			}
		}
		public object PRD_ID
		{
			get
			{
				return this["PRD_ID"];
			}
			set
			{
				this["PRD_ID"] = value;
			}
		}
		public Product_Strict_Row(DataRow dtRow) : base(dtRow)
		{
		}
		public Product_Strict_Row(DataTable dt) : base(dt)
		{
		}
		/// <summary>
		/// Applies no defaults, so new rows keep their columns as given.
		/// </summary>
		public override void SetDefaultValue()
		{
		}
	}
}
