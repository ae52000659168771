/*
 * Typed row over one work order attribute record. Each property reads or writes one column by name
 * through the base Row indexer, as an untyped object.
 */
using System.Data;
using NormeLin;

namespace Jalvavel.Interfaces.Alnelix.Data
{
	public class ERPOrderAttribute_Row : Row
	{
		/// <summary>
		/// The column name comes from ERPOrder_Table's constant, whose value "WorkOrder" matches
		/// this table's WorkOrder key column.
		/// </summary>
		public object WorkOrder
		{
			get
			{
				return this[ ERPOrder_Table.Description.Fields.WorkOrder ];
			}
			set
			{
				this[ ERPOrder_Table.Description.Fields.WorkOrder ] = value;
			}
		}
		public object Code
		{
			get
			{
				return this[ "Code" ];
			}
			set
			{
				this[ "Code" ] = value;
			}
		}
		public object IsNumeric
		{
			get
			{
				return this[ "IsNumeric" ];
			}
			set
			{
				this[ "IsNumeric" ] = value;
			}
		}
		public object ValueNumeric
		{
			get
			{
				return this[ "ValueNumeric" ];
			}
			set
			{
				this[ "ValueNumeric" ] = value;
			}
		}
		public object ValueString
		{
			get
			{
				return this["ValueString"];
			}
			set
			{
				this["ValueString"] = value;
			}
		}

		public ERPOrderAttribute_Row( DataRow dtRow ) 
			: base( dtRow ){}
		public ERPOrderAttribute_Row( DataTable dt ) 
			: base( dt ){}

		/// <summary>
		/// Only IsNumeric gets a default: a new row starts as non-numeric (0).
		/// </summary>
		public override void SetDefaultValue()
		{
			IsNumeric = 0;
		}
	}
}
